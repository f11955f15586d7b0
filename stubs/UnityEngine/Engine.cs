// Stand-in for the Unity player's runtime: the life cycle found by name on each MonoBehaviour
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), frames on simulated time, Invoke and
// coroutines, deferred scene loads, Instantiate's deep copy, and trigger physics on world boxes.
// The host program drives it (Scenes, LoadSceneNow, Frame); the project's scripts never call it directly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingWake = new List<MonoBehaviour>();
        static int building;
        internal static bool buildingAsset;
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Action> frameHooks = new List<Action>();
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;

        /// <summary>Scene builders by name, registered by the host.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string ActiveScene { get; private set; }
        public static int LoadCount { get; private set; }

        class Invocation { public MonoBehaviour target; public string method; public float at; }

        internal static void Register(GameObject go) { objects.Add(go); }
        /// <summary>Every object in the scene, active or not (prefab assets and destroyed objects left out).</summary>
        public static IEnumerable<GameObject> AllObjects() { return objects.Where(g => g.live).ToList(); }

        /// <summary>Builds objects as a scene is read: their scripts wake when the build ends.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            if (building == 0)
            {
                List<MonoBehaviour> wake = new List<MonoBehaviour>(pendingWake);
                pendingWake.Clear();
                foreach (MonoBehaviour mb in wake) Wake(mb);
            }
        }

        /// <summary>Builds a prefab: an asset outside the scene, never woken nor updated.</summary>
        public static GameObject BuildAsset(Func<GameObject> build)
        {
            bool was = buildingAsset;
            buildingAsset = true;
            try { return build(); }
            finally { buildingAsset = was; }
        }

        public static void LoadSceneNow(string name)
        {
            pendingScene = null;
            // A name missing from Scenes throws here, while Unity only logs an error and keeps the
            // current scene.
            if (!Scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' couldn't be loaded: it is not in the build.");
            foreach (GameObject go in AllObjects())
                if (go.transform.parent == null && !go.persistent) Destroy(go);
            Purge();
            ActiveScene = name;
            LoadCount++;
            Build(Scenes[name]);
        }
        internal static void RequestScene(string name) { pendingScene = name; }

        internal static void Added(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || !c.gameObject.live) return;
            if (building > 0 || buildingAsset) { pendingWake.Add(mb); return; }
            if (c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            if (mb.enabled && !mb.destroyed) Send(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (!go.live) return;
            foreach (MonoBehaviour mb in Scripts(go))
            {
                if (active) { if (building > 0) { if (!pendingWake.Contains(mb)) pendingWake.Add(mb); } else Wake(mb); }
                else if (mb.awoken && mb.enabled) Send(mb, "OnDisable");
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (!mb.awoken) { if (enabled) Wake(mb); return; }
            Send(mb, enabled ? "OnEnable" : "OnDisable");
        }

        // The scripts on the object and on its children that follow its activation.
        static List<MonoBehaviour> Scripts(GameObject go)
        {
            List<MonoBehaviour> list = go.components.OfType<MonoBehaviour>().Where(m => !m.destroyed).ToList();
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) list.AddRange(Scripts(child.gameObject));
            return list;
        }

        internal static object Send(Component target, string method, params object[] args)
        {
            Type type = target.GetType();
            MethodInfo mi;
            if (!methods.TryGetValue((type, method), out mi))
            {
                for (Type t = type; t != null && mi == null; t = t.BaseType)
                    mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                methods[(type, method)] = mi;
            }
            if (mi == null) return null;
            try { return mi.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        // ---- destroy ----
        internal static void Destroy(Object obj)
        {
            // Destruction is immediate here: OnDisable and OnDestroy run and the object counts as
            // destroyed at once, while Unity defers it to the end of the frame.
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
                bool wasActive = go.activeInHierarchy;
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (wasActive && mb.awoken && mb.enabled) Send(mb, "OnDisable");
                    if (mb.awoken) Send(mb, "OnDestroy");
                }
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                go.transform.parentT = null;
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null && mb.awoken)
                {
                    if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnDisable");
                    Send(mb, "OnDestroy");
                }
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }
        static void Purge() { objects.RemoveAll(g => g.destroyed); }

        // ---- Invoke and coroutines ----
        internal static void Schedule(MonoBehaviour mb, string method, float delay)
        {
            invokes.Add(new Invocation { target = mb, method = method, at = Time.time + delay });
        }
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = mb };
            co.stack.Push(routine);
            Step(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }
        static void Step(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                WaitForSeconds wait = y as WaitForSeconds;
                // Any other yield, WaitForEndOfFrame or WaitForFixedUpdate included, resumes as
                // soon as a coroutine pass finds this time reached, unlike Unity, which resumes
                // each at its own point of the frame.
                co.resumeAt = wait != null ? Time.time + wait.seconds : Time.time;
                return;
            }
            co.done = true;
        }

        // ---- frames ----
        public static void Frame()
        {
            // Each frame runs Start, Update, Invoke, coroutines, hooks and then a single physics
            // step, so trigger messages come after Update; Unity runs physics and trigger messages
            // in fixed steps before Update, possibly several or none per frame.
            Time.Advance();
            foreach (MonoBehaviour mb in Running().Where(m => !m.started).ToList())
                if (Runs(mb)) { mb.started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in Running().ToList())
                if (mb.started && Runs(mb)) Send(mb, "Update");
            foreach (Invocation inv in invokes.Where(i => i.at <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(inv);
                // Invoke runs on a disabled script too, as long as its object is active.
                if (!inv.target.destroyed && inv.target.gameObject.activeInHierarchy) Send(inv.target, inv.method);
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (co.resumeAt <= Time.time + 1e-4f) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Action hook in frameHooks.ToList()) hook();
            Physics();
            Input.EndFrame();
            Purge();
            if (pendingScene != null) LoadSceneNow(pendingScene);
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return objects.Where(g => g.live && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
        }
        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        // ---- physics: world boxes of active colliders; a pair touches when they overlap ----
        struct Box { public Collider c; public Vector3 min, max; }

        static void Physics()
        {
            List<Box> boxes = new List<Box>();
            foreach (GameObject go in objects)
            {
                if (!go.live || !go.activeInHierarchy) continue;
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body != null) body.Step(Time.deltaTime);
                foreach (Component comp in go.components)
                {
                    Collider c = comp as Collider;
                    if (c == null || !c.enabled || c.destroyed) continue;
                    Box b;
                    if (c.WorldBox(out b.min, out b.max)) { b.c = c; boxes.Add(b); }
                }
            }
            boxes.Sort((a, b) => a.min.z.CompareTo(b.min.z));
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count && boxes[j].min.z <= boxes[i].max.z; j++)
                {
                    Box a = boxes[i], b = boxes[j];
                    // Any pair with a trigger touches here, even with no Rigidbody on either
                    // object, while Unity sends trigger messages only when one of the two has a
                    // Rigidbody.
                    if (!a.c.isTrigger && !b.c.isTrigger) continue;
                    if (a.c.gameObject == b.c.gameObject) continue;
                    // Overlap is tested on world-axis boxes around each collider, so a rotated box
                    // reaches further than its real shape, unlike Unity.
                    if (a.max.x < b.min.x || b.max.x < a.min.x || a.max.y < b.min.y || b.max.y < a.min.y) continue;
                    now.Add(Key(a.c, b.c));
                }
            // In a fixed order, so that a seeded run plays the same way again.
            foreach (var pair in now.Where(p => !contacts.Contains(p)).OrderBy(p => p.Item1.id).ThenBy(p => p.Item2.id).ToList()) Touch(pair, "OnTriggerEnter");
            foreach (var pair in contacts.Where(p => !now.Contains(p)).OrderBy(p => p.Item1.id).ThenBy(p => p.Item2.id).ToList())
                if (Alive(pair.Item1) && Alive(pair.Item2)) Touch(pair, "OnTriggerExit");
            contacts.Clear();
            foreach (var p in now) contacts.Add(p);
        }
        static (Collider, Collider) Key(Collider a, Collider b)
        {
            return a.id < b.id ? (a, b) : (b, a);
        }
        static bool Alive(Collider c) { return !c.destroyed && c.enabled && c.gameObject.live && c.gameObject.activeInHierarchy; }
        static void Touch((Collider, Collider) pair, string message)
        {
            if (message == "OnTriggerEnter" && !(Alive(pair.Item1) && Alive(pair.Item2))) return;
            Deliver(pair.Item1, pair.Item2, message);
            Deliver(pair.Item2, pair.Item1, message);
        }
        // As in Unity, the message goes to the collider's object and to the object of the Rigidbody
        // it is attached to; scripts get it even when disabled.
        static void Deliver(Collider self, Collider other, string message)
        {
            List<GameObject> receivers = new List<GameObject> { self.gameObject };
            Rigidbody body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) receivers.Add(body.gameObject);
            foreach (GameObject go in receivers)
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Send(mb, message, other);
        }

        // ---- Instantiate: deep copy with references into the copied hierarchy remapped ----
        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = null;
            Build(() =>
            {
                bool was = buildingAsset;
                buildingAsset = false;
                try
                {
                    copy = CopyTree(source, null, map);
                    foreach (var pair in map.ToList())
                        if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
                }
                finally { buildingAsset = was; }
                copy.name = source.name + "(Clone)";
            });
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.activeSelfFlag = source.activeSelfFlag;
            map[source] = go;
            Transform t = go.transform, st = source.transform;
            map[st] = t;
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                map[c] = nc;
                go.AddComponentInternal(nc);
                if (nc is Behaviour) ((Behaviour)nc).enabledRaw = ((Behaviour)c).enabledRaw;
            }
            foreach (Transform child in st.children) CopyTree(child.gameObject, t, map);
            foreach (Component nc in go.components) Added(nc);
            return go;
        }

        static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            // Every instance field is copied here, private and non-serialized ones too, and
            // reference objects other than arrays, lists and parts of the copied hierarchy are
            // shared; Unity's Instantiate copies only serialized fields and duplicates
            // serializable plain classes.
            for (Type t = from.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && f.FieldType.IsValueType) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            object mapped;
            if (map.TryGetValue(value, out mapped)) return mapped;
            Type type = value.GetType();
            if (value is Array)
            {
                Array src = (Array)value;
                Array dst = Array.CreateInstance(type.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(Remap(src.GetValue(i), map), i);
                return dst;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)value;
                IList dst = (IList)Activator.CreateInstance(type);
                foreach (object o in src) dst.Add(Remap(o, map));
                return dst;
            }
            return value;
        }
    }
}
