// Stand-in for the Unity engine's services: Time (simulated), Debug (standard output),
// PlayerPrefs (kept in a file in the working folder), Resources (the host's registered prefabs;
// missing art is a blank placeholder), Input (fed by the host), Application, Screen, Handheld,
// WWW (no network here) and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second per frame, while Unity measures each frame's real
        /// duration.
        /// </summary>
        public static float deltaTime { get; private set; } = 1f / 60f;
        static long frames;
        // Counted in whole frames, so that a delay of n seconds is exactly 60n frames.
        public static float time { get { return (float)(frames / 60.0); } }
        /// <summary>
        /// Follows the simulated frame count, whereas Unity's realtimeSinceStartup follows the wall
        /// clock.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
        internal static void Advance() { frames++; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
        public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the prefs live in, in the working folder.</summary>
        public static string FilePath = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null) Load();
                return values;
            }
        }
        public static void Load()
        {
            values = new Dictionary<string, string>();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
            }
        }
        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.OrderBy(p => p.Key).Select(p => p.Key + "\t" + p.Value.Replace("\n", "\\n")));
        }
        public static IEnumerable<KeyValuePair<string, string>> All() { return Values.OrderBy(p => p.Key); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v;
            int i;
            // Every value is kept as a string, so GetInt also reads a key stored with SetString if
            // its text parses as a number; Unity keeps ints and strings apart and gives the
            // default on a type mismatch.
            return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
        }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }
        public static void SetString(string key, string value) { Values[key] = value; }
    }

    public static class Resources
    {
        /// <summary>Prefabs and assets by path, registered by the host as the editor would hold them.</summary>
        public static readonly Dictionary<string, Func<Object>> Registry = new Dictionary<string, Func<Object>>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object o;
            if (loaded.TryGetValue(path, out o)) return o;
            Func<Object> make;
            if (!Registry.TryGetValue(path, out make)) return null;
            o = make();
            loaded[path] = o;
            return o;
        }
        public static Object Load(string path, Type type)
        {
            Object o = Load(path);
            if (o != null && type.IsInstanceOfType(o)) return o;
            // A missing Sprite or Texture gives one blank 1x1 placeholder per path, where Unity's
            // Resources.Load returns null.
            if (type == typeof(Sprite)) return Placeholder(path, () => new Sprite { texture = new Texture2D(1, 1) { name = path }, name = path });
            if (type == typeof(Texture) || type == typeof(Texture2D)) return Placeholder(path, () => new Texture2D(1, 1) { name = path });
            return o != null && type == typeof(Object) ? o : null;
        }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        static Object Placeholder(string path, Func<Object> make)
        {
            Object o;
            if (!loaded.TryGetValue("placeholder:" + path, out o)) loaded["placeholder:" + path] = o = make();
            return o;
        }
    }

    public class Input
    {
        public static Vector3 mousePosition;
        static bool down, up, held;
        public static void PressMouse(Vector3 at) { mousePosition = at; down = true; held = true; }
        public static void ReleaseMouse() { up = true; held = false; }
        /// <summary>
        /// Only button 0 is tracked, so any other button always reads false here.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        internal static void EndFrame() { down = false; up = false; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate;
        public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("Handheld.Vibrate"); }
    }

    /// <summary>A web request that completes at once with an error: there is no network here.</summary>
    public class WWW : IDisposable
    {
        public WWW(string url) { this.url = url; }
        public string url;
        public bool isDone { get { return true; } }
        public string error { get { return "Cannot resolve destination host"; } }
        public string text { get { return ""; } }
        public void Dispose() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the current frame, as Unity does.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}
