/*
 * Loads the scene named by the caller, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadExample : MonoBehaviour
{
    public void LoadExampleLevel(string name)
    {
        SceneManager.LoadScene(name);
    }

}
