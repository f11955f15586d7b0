/*
 * Each method switches the game to one scene by passing its build name to SceneManager.LoadScene,
 * which in single mode unloads the open scenes, so a name must match a scene listed in the build
 * settings.
 */
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game's scenes by name.
/// </summary>
public static class ScenePlayer
{
    public static void sceneBasicGame()
    {
        SceneManager.LoadScene("BasicGame");
    }

    public static void sceneMissionGame()
    {
        SceneManager.LoadScene("MissionGame");
    }

    public static void sceneShopGame()
    {
        SceneManager.LoadScene("CharSelectorShop");
    }

    public static void sceneFortuneWheel()
    {
        SceneManager.LoadScene("FortuneWheel");
    }

    public static void sceneRandomCharUnlocker()
    {
        SceneManager.LoadScene("RandomCharUnlocker");
    }
}
