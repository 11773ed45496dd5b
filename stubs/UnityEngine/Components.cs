// Stand-in for Unity's built-in components and static services (part of the engine stand-in, see
// Engine.cs). Sounds are not heard: each clip played is kept on its source and logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting it keeps the world position and rotation, as in Unity.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float farClipPlane = 1000;
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.black;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] float volumeValue = 1;
        public float pitch = 1;
        /// <summary>Every clip played, in order (there is no sound device).</summary>
        public List<AudioClip> played { get; } = new List<AudioClip>();
        public float volume { get => volumeValue; set => volumeValue = Mathf.Clamp01(value); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            played.Add(clip);
            Debug.Log("[sound] " + gameObject.name + ": " + clip?.name);
        }
    }

    public class Animation : Behaviour
    {
        string playing;

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class Mesh : Object
    {
        Vector3[] normalValues = new Vector3[0];
        List<int[]> subMeshes = new List<int[]>();

        public Vector3[] normals { get => (Vector3[])normalValues.Clone(); set => normalValues = (Vector3[])value.Clone(); }
        public int subMeshCount { get => subMeshes.Count; set { while (subMeshes.Count < value) subMeshes.Add(new int[0]); } }
        public int[] GetTriangles(int submesh) => (int[])subMeshes[submesh].Clone();
        public void SetTriangles(int[] triangles, int submesh) => subMeshes[submesh] = (int[])triangles.Clone();

        internal Mesh Copy() => new Mesh { name = name, normalValues = normals, subMeshes = subMeshes.Select(t => (int[])t.Clone()).ToList() };
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        bool own;

        /// <summary>Reading it gives this filter its own copy of the shared mesh, once.</summary>
        public Mesh mesh
        {
            get
            {
                if (!own) sharedMesh = sharedMesh == null ? new Mesh() : sharedMesh.Copy();
                own = true;
                return sharedMesh;
            }
        }
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody body) return body;
                return null;
            }
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
    }

    public class CharacterController : Collider
    {
        /// <summary>Moves at speed (units a second) over the ground; y is ignored.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            return true;
        }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        /// <summary>A push away from the explosion, falling off to nothing at the radius; the upwards
        /// modifier moves the explosion's centre down to lift the body.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            float distance = (transform.position - explosionPosition).magnitude;
            if (distance > explosionRadius) return;
            Vector3 away = transform.position - (explosionPosition - new Vector3(0, upwardsModifier, 0));
            velocity += away.normalized * (explosionForce * (1 - distance / explosionRadius) / mass);
        }
    }

    public static class Physics
    {
        /// <summary>The colliders whose object lies within the sphere.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) => GameObject.Active()
            .Where(o => (o.transform.position - position).magnitude <= radius)
            .SelectMany(o => o.components.OfType<Collider>()).ToArray();
    }

    public static class RenderSettings
    {
        public static Color fogColor = Color.gray;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        /// <summary>The stand-in plays the editor's play mode.</summary>
        public static bool isEditor => true;
        public static int targetFrameRate = -1;
    }

    /// <summary>The mouse, which the host sets.</summary>
    public static class Input
    {
        public static bool mouseButton;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool held, pressed, released;

        internal static void Clear()
        {
            mouseButton = held = pressed = released = false;
            axes.Clear();
        }

        internal static void NextFrame()
        {
            pressed = mouseButton && !held;
            released = !mouseButton && held;
            held = mouseButton;
        }

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
        public static bool GetMouseButtonUp(int button) => button == 0 && released;
    }

    /// <summary>Kept in a small file of key=value lines, which the host may point elsewhere.</summary>
    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        public static string path { get => file; set { file = value; values = null; } }

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();
        public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene is unloaded; the host builds the one asked for.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}

namespace UnityEngine.VR
{
    public static class VRSettings
    {
        public static float renderScale = 1;
    }
}
