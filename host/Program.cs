// The host: plays the Unity player's part for the game's scripts. It builds the scenes and the
// prefabs as the Unity editor would hold them, runs the frame loop on simulated time, and turns
// typed commands (one a line on standard input) into frames, touches and button presses.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            PlayerPrefs.Load();
            Scenes.Register();
            Assets.Register();
            Scenes.MainScene = args.Length > 0 ? args[0] : "BasicGame";
            Engine.LoadSceneNow("Loading");
            // Loading hands over to its MainScene on its first frame; the next frame starts it.
            Engine.Frame();
            Engine.Frame();
            Summary();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                try { Run(line); }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            }
            PlayerPrefs.Save();
            return 0;
        }

        static void Load(string scene)
        {
            Engine.LoadSceneNow(scene);
            Arrived();
        }

        // A scene's scripts start on the frame after it loads; then the host shows the scene.
        static void Arrived()
        {
            Engine.Frame();
            Summary();
        }

        static void Run(string line)
        {
            string[] parts = line.Split(new[] { ' ' }, 2);
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            switch (parts[0])
            {
                case "scene": Load(arg); break;
                case "frames": Frames(int.Parse(arg)); break;
                case "click": Click(arg); break;
                case "swipe": Swipe(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
                case "show": Show(arg); break;
                case "prefs":
                    foreach (var pair in PlayerPrefs.All()) Console.WriteLine(pair.Key + " = " + pair.Value);
                    break;
                case "seed": UnityEngine.Random.InitState(int.Parse(arg)); break;
                case "video": BaiduVideoAD.Instance.IsLoaded = arg == "ready"; break;
                default: Console.WriteLine("unknown command: " + parts[0]); break;
            }
        }

        static void Frames(int count)
        {
            int loads = Engine.LoadCount;
            for (int i = 0; i < count; i++) Engine.Frame();
            if (Engine.LoadCount != loads) Arrived();
        }

        static void Click(string name)
        {
            GameObject go = Engine.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
            if (go == null) { Console.WriteLine(name + " is not an active object"); return; }
            Button button = go.GetComponent<Button>();
            Toggle toggle = go.GetComponent<Toggle>();
            if (button == null && toggle == null) { Console.WriteLine(name + " has no button"); return; }
            int loads = Engine.LoadCount;
            if (!(button != null ? button.Click() : toggle.Click())) Console.WriteLine(name + " is not interactable");
            // A touch ends its frame as in the player: a scene asked for loads then.
            Engine.Frame();
            if (Engine.LoadCount != loads) Arrived();
        }

        // The finger goes down mid-screen, moves dx pixels sideways over six frames, and lifts.
        static void Swipe(float dx)
        {
            Vector3 at = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            Input.PressMouse(at);
            Engine.Frame();
            for (int i = 1; i <= 6; i++)
            {
                Input.mousePosition = at + new Vector3(dx * i / 6f, 0, 0);
                Engine.Frame();
            }
            Input.ReleaseMouse();
            Engine.Frame();
        }

        // NAME, or a path from a named object down to a child: NAME/child/child.
        static void Show(string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            var all = Engine.AllObjects().Where(g => g.name == parts[0]).ToList();
            GameObject go = all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
            // In a path, #N stands for the child at index N.
            if (go != null && parts.Length > 1)
                foreach (string part in parts[1].Split('/'))
                {
                    int index;
                    Transform child = part.StartsWith("#") && int.TryParse(part.Substring(1), out index)
                        ? (index < go.transform.childCount ? go.transform.GetChild(index) : null) : go.transform.Find(part);
                    go = child == null ? null : child.gameObject;
                    if (go == null) break;
                }
            if (go == null) { Console.WriteLine(path + ": no such object"); return; }
            Console.WriteLine(path + (path.Contains("#") ? " = " + go.name : "") + Describe(go).Substring(go.name.Length));
        }

        public static string Describe(GameObject go)
        {
            string s = go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + go.transform.position
                + ", rotation z " + go.transform.eulerAngles.z.ToString("0.0") + ", scale " + go.transform.localScale.x.ToString("0.00")
                + ", children " + go.transform.childCount;
            Text text = go.GetComponent<Text>();
            if (text != null) s += ", text \"" + text.text.Replace("\n", "\\n") + "\"" + (text.enabled ? "" : " (disabled)");
            Image image = go.GetComponent<Image>();
            if (image != null) s += ", image " + (image.enabled ? "shown" : "hidden") + (image.sprite != null ? " sprite " + image.sprite.name : "");
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null) s += ", toggle " + (toggle.isOn ? "on" : "off");
            Slider slider = go.GetComponent<Slider>();
            if (slider != null) s += ", slider " + slider.value.ToString("0.00");
            Button button = go.GetComponent<Button>();
            if (button != null && !button.interactable) s += ", not interactable";
            ScrollRect scroll = go.GetComponent<ScrollRect>();
            if (scroll != null) s += ", scrolled " + scroll.horizontalNormalizedPosition.ToString("0.00");
            CanvasGroup group = go.GetComponent<CanvasGroup>();
            if (group != null) s += ", alpha " + group.alpha.ToString("0.00") + (group.interactable ? "" : " not interactable");
            MeshRenderer mesh = go.GetComponent<MeshRenderer>();
            if (mesh != null) s += ", material " + mesh.sharedMaterial.color + (mesh.sharedMaterial.mainTexture != null ? " texture " + mesh.sharedMaterial.mainTexture.name : "")
                + (mesh.sharedMaterial.HasProperty("_EmissionColor") ? " emission " + mesh.sharedMaterial.GetColor("_EmissionColor") : "");
            Animator animator = go.GetComponent<Animator>();
            if (animator != null && animator.playing != null) s += ", animator " + animator.playing;
            return s;
        }

        // What the player sees on arriving in a scene.
        static void Summary()
        {
            Console.WriteLine("scene " + Engine.ActiveScene);
            string[] names;
            if (Scenes.Shown.TryGetValue(Engine.ActiveScene, out names))
                foreach (string name in names) Show(name);
        }
    }
}
