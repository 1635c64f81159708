// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): only the members that the game's
// scripts and the console program in example/ use. It keeps a scene of objects and components, the
// saved PlayerPrefs and the time scale; it renders nothing and simulates no physics or input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every object that a scene holds.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes a component from its object, so that the engine sends it nothing more.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }

    /// <summary>
    /// An object of the loaded scene: a name, a transform, components and an active flag.
    /// </summary>
    public class GameObject : Object
    {
        /// <summary>
        /// Every object of the loaded scene, in the order it was created.
        /// </summary>
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
            if (parent != null)
            {
                this.transform.parent = parent.transform;
                parent.transform.children.Add(this.transform);
            }
            scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            this.activeSelf = value;
        }

        /// <summary>
        /// Calls the named method, private ones too, on each enabled component, as the engine calls
        /// Start, Update and OnTriggerStay.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in this.components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null && !(component is Behaviour behaviour && !behaviour.enabled))
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }
    }

    /// <summary>
    /// A part of an object.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// A component that can be switched off.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Base of the game's scripts.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// An object's position, the direction it faces and its children.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);
        public Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public void LookAt(Vector3 worldPosition)
        {
            this.forward = (worldPosition - this.position).normalized;
        }

        public Transform Find(string name)
        {
            return this.children.FirstOrDefault(c => c.gameObject.name == name);
        }

        public Transform FindChild(string name)
        {
            return this.Find(name);
        }
    }

    /// <summary>
    /// The place of a panel on the screen.
    /// </summary>
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }

    /// <summary>
    /// A body's velocity; nothing moves it but the code.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>
    /// A trigger area, handed to OnTriggerStay.
    /// </summary>
    public class Collider : Component
    {
    }

    /// <summary>
    /// A picture, known here by its name only.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// A point on the screen.
    /// </summary>
    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }
    }

    /// <summary>
    /// A point or a direction in the world.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public float magnitude
        {
            get { return MathF.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z); }
        }

        public Vector3 normalized
        {
            get { return this.magnitude == 0 ? this : new Vector3(this.x / this.magnitude, this.y / this.magnitude, this.z / this.magnitude); }
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    /// <summary>
    /// Writes the engine's log to the console.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    /// <summary>
    /// The speed at which game time passes.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;
    }

    /// <summary>
    /// Scene loading and addresses.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// The scene that LoadLevel asked for, until the engine loads it.
        /// </summary>
        public static string levelToLoad;

        public static void LoadLevel(string name)
        {
            GameObject.scene.Clear();
            levelToLoad = name;
        }

        /// <summary>
        /// There is no browser here, so the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }
    }

    /// <summary>
    /// Ints kept by key; Save writes them to a file in the working folder, read back at first use.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = !File.Exists(FileName) ? new Dictionary<string, int>() : File.ReadAllLines(FileName)
                        .Select(line => line.Split('='))
                        .ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
                }
                return prefs;
            }
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Prefs.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Prefs.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            prefs = new Dictionary<string, int>();
        }
    }

    /// <summary>
    /// Number helpers.
    /// </summary>
    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return Math.Clamp(value, min, max);
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Shows a sprite.
    /// </summary>
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A label, shown while enabled.
    /// </summary>
    public class Text : MonoBehaviour
    {
    }
}
