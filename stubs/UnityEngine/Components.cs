// Stand-in for the Unity engine's built-in components and assets: colliders (world boxes for
// the trigger physics), Rigidbody, renderers, meshes, materials, textures, sprites, Animator,
// audio, particles, trails and Camera. They hold their state; nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal abstract void LocalBox(out Vector3 center, out Vector3 size);

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        internal bool WorldBox(out Vector3 min, out Vector3 max)
        {
            Vector3 center, size;
            LocalBox(out center, out size);
            Vector3 scale = transform.lossyScale;
            min = max = Vector3.zero;
            if (scale.x == 0 || scale.y == 0 || scale.z == 0) return false;
            bool first = true;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + new Vector3((i & 1) == 0 ? -size.x : size.x, (i & 2) == 0 ? -size.y : size.y, (i & 4) == 0 ? -size.z : size.z) * 0.5f;
                Vector3 w = transform.TransformPoint(corner);
                if (first) { min = max = w; first = false; continue; }
                min = new Vector3(Mathf.Min(min.x, w.x), Mathf.Min(min.y, w.y), Mathf.Min(min.z, w.z));
                max = new Vector3(Mathf.Max(max.x, w.x), Mathf.Max(max.y, w.y), Mathf.Max(max.z, w.z));
            }
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        /// <summary>
        /// A sphere counts here as its bounding cube, unlike Unity's true sphere, so a trigger can
        /// fire near the cube's corners.
        /// </summary>
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = Vector3.one * (radius * 2); }
    }

    public class MeshCollider : Collider
    {
        /// <summary>
        /// A mesh collider is a fixed unit box here whatever its mesh, unlike Unity, which uses the
        /// mesh's shape.
        /// </summary>
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = Vector3.zero; s = Vector3.one; }
    }

    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1f;
        public Vector3 velocity;
        /// <summary>
        /// Nothing here blocks or pushes a body, unlike Unity, where solid colliders collide, so
        /// bodies only fall and drift.
        /// </summary>
        public CollisionDetectionMode collisionDetectionMode;
        // A force acts over one physics step of 0.02 s, as Unity's default ForceMode.Force.
        public void AddForce(Vector3 force) { velocity = velocity + force * (0.02f / mass); }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

        /// <summary>Moves the body by its velocity, gravity pulling it down when it uses gravity.</summary>
        internal void Step(float dt)
        {
            if (isKinematic) return;
            if (useGravity) velocity = velocity + new Vector3(0, -9.81f, 0) * dt;
            if (velocity != Vector3.zero) transform.position = transform.position + velocity * dt;
        }
    }

    public class Texture : Object
    {
        public int width = 1, height = 1;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Material() { name = "Material"; }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            foreach (var p in source.properties) properties[p.Key] = p.Value;
        }
        /// <summary>
        /// Here color, mainTexture and the named properties are kept apart, and HasProperty is true
        /// only for names once set; in Unity color is the shader's main color and HasProperty asks
        /// the shader.
        /// </summary>
        public bool HasProperty(string property) { return properties.ContainsKey(property); }
        public void SetColor(string property, Color value) { properties[property] = value; }
        public Color GetColor(string property) { object v; return properties.TryGetValue(property, out v) ? (Color)v : Color.black; }
        public void SetTexture(string property, Texture value) { properties[property] = value; }
        public Texture GetTexture(string property) { object v; return properties.TryGetValue(property, out v) ? (Texture)v : null; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        bool ownMaterial;
        // Reading material gives the renderer its own copy, as in Unity.
        public Material material
        {
            get
            {
                if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = true; }
        }
        /// <summary>
        /// There is just one slot here: materials holds material alone and its setter keeps only
        /// value[0], where Unity keeps one material per slot.
        /// </summary>
        public Material[] materials { get { return new[] { material }; } set { material = value[0]; } }
        public Material[] sharedMaterials { get { return new[] { sharedMaterial }; } }
    }

    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Avatar : Object { }

    public class Animator : Behaviour
    {
        public Avatar avatar;
        public string playing;
        public void Play(string stateName) { playing = stateName; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying;
        public AudioClip lastPlayed;
        // Nothing is heard here, so each play is logged.
        public void Play() { isPlaying = true; lastPlayed = clip; Log(clip); }
        public void Stop() { isPlaying = false; }
        void Log(AudioClip c) { Debug.Log("Audio " + name + ": " + (c == null ? "nothing" : c.name) + (mute ? " (muted)" : "")); }
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public void Clear() { }
        public EmissionModule emission { get { return new EmissionModule { system = this }; } }
        public float rate;

        public struct EmissionModule
        {
            internal ParticleSystem system;
            public MinMaxCurve rateOverTime { get { return new MinMaxCurve(system.rate); } set { system.rate = value.constant; } }
        }
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }
        /// <summary>
        /// Pixels map to world units at a fixed 100 per unit here, whatever the camera's position,
        /// size or projection, unlike Unity.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x / 100f, p.y / 100f, p.z); }
    }

}
