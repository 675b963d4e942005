// Stand-in for the Unity engine (UnityEngine): only what the game's scripts call. The part they rest
// on is done for real: Awake, OnEnable, Start and Update called by name, activation down the
// hierarchy, frames, Resources from the output folder and JsonUtility on System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                MonoBehaviour.all.Add(behaviour);
                if (activeInHierarchy)
                {
                    behaviour.Enable();
                }
            }
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Deactivating calls no OnDisable in this stub, while Unity calls OnDisable on each
        /// behaviour that goes inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
            {
                Enable();
            }
        }

        // Awake and OnEnable for each behaviour of this object, then down the children that are active.
        void Enable()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Enable();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    child.gameObject.Enable();
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component, IEnumerable
    {
        /// <summary>
        /// position is a plain field here that parents do not move, unlike Unity's world position,
        /// which follows the hierarchy.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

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

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }

        /// <summary>
        /// Rotate only adds Euler angles here, while Unity turns the rotation in local space.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            eulerAngles = eulerAngles + eulers;
        }
    }

    public class MonoBehaviour : Component
    {
        internal static List<MonoBehaviour> all = new List<MonoBehaviour>();
        bool awake;
        bool started;

        internal void Enable()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        // Unity finds its messages by name, whatever their access, on the class or a base class.
        void Call(string message)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    // An exception thrown in a message escapes to the caller here, while Unity
                    // logs it and goes on with the other scripts.
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        /// <summary>
        /// One frame of deltaTime seconds: Start before a behaviour's first Update, Update on each
        /// active behaviour, then the running tweens.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in all.ToArray())
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        behaviour.Call("Start");
                    }
                    behaviour.Call("Update");
                }
            }
            DG.Tweening.Tween.Step(deltaTime);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public static readonly Vector3 forward = new Vector3(0, 0, 1);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t)
        {
            return a + new Vector3(b.x - a.x, b.y - a.y, b.z - a.z) * t;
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
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;

        /// <summary>
        /// Plays nothing in this stub, while Unity plays the clip once at volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    /// <summary>
    /// Files under Resources/ beside the program: .txt as TextAsset, .png as Sprite, by name.
    /// </summary>
    public static class Resources
    {
        static Object Load(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            if (file.EndsWith(".txt"))
            {
                return new TextAsset { name = name, text = File.ReadAllText(file) };
            }
            return new Sprite { name = name };
        }

        public static T Load<T>(string path) where T : Object
        {
            return LoadAll<T>(Path.GetDirectoryName(path)).FirstOrDefault(asset => asset.name == Path.GetFileName(path));
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            // A missing folder throws DirectoryNotFoundException in this stub, while Unity's
            // LoadAll gives an empty array and Load gives null.
            return Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path)).OrderBy(f => f).Select(Load).OfType<T>().ToArray();
        }
    }

    public static class JsonUtility
    {
        static System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The folder that the PERSISTENT_DATA_PATH setting names, else StackBall in the user's data folder.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "StackBall");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
