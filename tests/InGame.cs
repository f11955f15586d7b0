using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The tests that run the game in this process share the one engine, so they run one at a time.</summary>
    [CollectionDefinition("InGame", DisableParallelization = true)]
    public class InGameCollection { }

    /// <summary>Plays the host's scenes in this process, where a test can reach the scripts.</summary>
    public static class InGame
    {
        static bool registered;

        /// <summary>Clears PlayerPrefs, then loads the scene the way the host starts it.</summary>
        public static void Start(string scene = "BasicGame", string prefs = "")
        {
            PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "ingame-prefs.txt");
            PlayerPrefs.DeleteAll();
            foreach (string pair in prefs.Split(';').Where(p => p.Length > 0))
                PlayerPrefs.SetInt(pair.Split('=')[0], int.Parse(pair.Split('=')[1]));
            if (!registered)
            {
                registered = true;
                Scenes.Register();
                Assets.Register();
                Scenes.MainScene = scene;
                Engine.LoadSceneNow("Loading");
                Engine.Frame();
            }
            else Engine.LoadSceneNow(scene);
            Engine.Frame();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Engine.Frame();
        }

        public static GameObject Find(string name)
        {
            return Engine.AllObjects().First(g => g.name == name);
        }

        public static T Find<T>(string name) where T : Component
        {
            return Find(name).GetComponent<T>();
        }

        public static void Click(string name)
        {
            Assert.True(Find<Button>(name).Click(), name + " could not be pressed");
            Engine.Frame();
        }

        public static string Text(string name)
        {
            return Find<Text>(name).text;
        }

        public static GameManagerBuildBox GameManager
        {
            get { return GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>(); }
        }
    }
}
