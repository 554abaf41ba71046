// Stands in for the Unity engine: a plain replacement holding only the types and members that the
// game's scripts and the example host call. Nothing is drawn, simulated or played; each call only
// changes the state that the host reads back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, Android }
    public enum SystemLanguage { English, Spanish }
    public enum KeyCode { None, Escape }
    public enum ForceMode { Impulse }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static SystemLanguage systemLanguage;
        public static string persistentDataPath;
        /// <summary>The build list of scenes, index 0 first, set by the host.</summary>
        public static string[] levels = new string[0];
        /// <summary>The scene that LoadLevel asked for, or null; the host loads it at the frame's end.</summary>
        public static string loadingLevel;
        /// <summary>Streaming progress the host gives a scene; any other scene is fully streamed.</summary>
        public static readonly Dictionary<string, float> streamProgress = new Dictionary<string, float>();

        public static void LoadLevel(string name)
        {
            loadingLevel = name;
        }

        public static void LoadLevel(int index)
        {
            loadingLevel = levels[index];
        }

        public static float GetStreamProgressForLevel(string name)
        {
            return streamProgress.TryGetValue(name, out float progress) ? progress : 1;
        }
    }

    /// <summary>
    /// Kept in the file "prefs" of the data folder, a "key TAB value" pair a line.
    /// </summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            string path = Path.Combine(Application.persistentDataPath, "prefs");
            if (path != file)
            {
                file = path;
                values = File.Exists(path)
                    ? File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
                    : new Dictionary<string, string>();
            }
            return values;
        }

        public static string GetString(string key)
        {
            return Values().TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Values()[key] = value;
            File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public static class Screen
    {
        public static int width;
        public static int sleepTimeout;
    }

    public static class Input
    {
        public static Vector3 acceleration;
        /// <summary>The key pressed in this frame, set by the host.</summary>
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }
    }

    public static class Handheld
    {
        public static int vibrations;

        public static void Vibrate()
        {
            vibrations++;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static Quaternion rotation
        {
            get { return Quaternion.Euler(new Vector3(Angle(), Angle(), Angle())); }
        }

        static float Angle()
        {
            return (float)(random.NextDouble() * 360);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0, 1);
        }

        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    /// <summary>
    /// A rotation kept plainly as its Euler angles in degrees.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Removes a GameObject with its children from the scene.
        /// </summary>
        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.Remove();
        }

        /// <summary>
        /// Given an object or one of its components, keeps that object through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    /// <summary>
    /// Belongs to the loaded scene from its creation until it is destroyed.
    /// </summary>
    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        /// <summary>
        /// An active object by its name, or by a path of names through its parents ("dado1/ladoA").
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return SceneManager.objects.FirstOrDefault(obj => obj.activeInHierarchy && obj.Ends(path, path.Length));
        }

        bool Ends(string[] path, int count)
        {
            return name == path[count - 1] && (count == 1 || transform.parent != null && transform.parent.gameObject.Ends(path, count - 1));
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return SceneManager.objects.Where(obj => obj.activeInHierarchy && obj.tag == tag).ToArray();
        }

        /// <summary>
        /// Calls the named method, private or public, on every script of this object, as the
        /// engine calls Awake, Start, Update and OnCollisionEnter.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
        }

        internal void Remove()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Remove();
            }
            transform.parent = null;
            SceneManager.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the coroutine to its end at once: a WaitForSeconds does not wait.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public Quaternion rotation;

        public void MoveRotation(Quaternion rot)
        {
            rotation = rot;
        }

        /// <summary>
        /// An impulse: the force over the mass adds to the velocity.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + force * (1 / mass);
        }
    }

    public class Mesh : Object
    {
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The objects of the loaded scene, and of the scenes before it that were kept.
    /// </summary>
    public static class SceneManager
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Drops every object not kept by DontDestroyOnLoad, as a scene load does.
        /// </summary>
        public static void Unload()
        {
            foreach (GameObject obj in objects.Where(obj => obj.transform.parent == null && !obj.kept).ToArray())
            {
                Object.Destroy(obj);
            }
        }
    }
}
