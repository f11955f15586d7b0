using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
    public string MainScene;
    // Start is called before the first frame update
    void Start()
    {
        // Jumps to MainScene on the first frame; set MainScene in the inspector.
        SceneManager.LoadScene(MainScene);
    }

    
}
