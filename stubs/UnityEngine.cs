// Stand-in for the Unity engine (UnityEngine): game objects, transforms, components, a frame loop
// for coroutines and tweens, PlayerPrefs kept in PlayerPrefs.txt in the working directory, and
// Resources read from the page views and placeholder art under Resources/ beside the assembly.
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

        /// <summary>Structural copy: the same objects and component types, named X(Clone).</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            // Unlike Unity, which copies serialized field values, the copy gets fresh components
            // built with their default constructors.
            var copy = Copy(original);
            copy.name += "(Clone)";
            copy.transform.SetParent(parent);
            // Awake runs here on every copied component, even under an inactive object, where
            // Unity defers it until the object becomes active.
            foreach (var c in copy.GetComponentsInChildren<Component>())
                c.Wake();
            return copy;
        }

        static GameObject Copy(GameObject original)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            foreach (var c in original.components.Skip(1))
                copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (var child in original.transform.children)
                Copy(child.gameObject).transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new RectTransform());
            roots.Add(this);
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            component.Wake();
            return component;
        }
        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }
        public void SendMessage(string methodName, object value)
        {
            // Only public methods are found and a missing receiver is skipped silently; Unity's
            // SendMessage also reaches private methods and by default reports a missing receiver.
            foreach (var c in components)
                c.GetType().GetMethod(methodName)?.Invoke(c, new[] { value });
        }
        /// <summary>
        /// Unity searches every active object; this stub matches a plain name only among roots,
        /// then follows the path whether or not objects are active.
        /// </summary>
        public static GameObject Find(string path)
        {
            var parts = path.Split('/', 2);
            var root = roots.Find(r => r.name == parts[0]);
            return root == null || parts.Length == 1 ? root : root.transform.Find(parts[1])?.gameObject;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        /// <summary>Runs the component's Awake, as Unity does once it is on a live object.</summary>
        internal void Wake()
        {
            GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            if (parent == null)
                GameObject.roots.Remove(gameObject);
            else
                parent.children.Remove(this);
            parent = newParent;
            // A null parent throws here, whereas Unity accepts null and makes the object a root.
            newParent.children.Add(this);
        }

        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
                t = t?.children.Find(c => c.gameObject.name == part);
            return t;
        }
    }

    public class RectTransform : Transform { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) { FrameLoop.Start(this, routine); }
        public void StopAllCoroutines() { FrameLoop.Stop(this); }
    }

    /// <summary>
    /// The engine's frame: RunFrame resumes each running coroutine (and tween) once, so any wait
    /// object lasts one frame.
    /// </summary>
    public static class FrameLoop
    {
        static readonly List<(object owner, IEnumerator routine)> running = new List<(object, IEnumerator)>();

        internal static void Start(object owner, IEnumerator routine)
        {
            var entry = (owner, routine);
            running.Add(entry);
            if (!routine.MoveNext())
                running.Remove(entry);
        }

        internal static void Stop(object owner) { running.RemoveAll(r => r.owner == owner); }

        public static void RunFrame()
        {
            foreach (var entry in running.ToArray())
                if (running.Contains(entry) && !entry.routine.MoveNext())
                    running.Remove(entry);
        }
    }

    public class WaitForSeconds
    {
        /// <summary>
        /// The seconds are ignored: a yielded wait ends on the next RunFrame, not after the given
        /// time as in Unity.
        /// </summary>
        public WaitForSeconds(float seconds) { }
    }

    public class WaitForSecondsRealtime
    {
        public WaitForSecondsRealtime(float seconds) { }
    }

    public class Sprite : Object { }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        /// <summary>The stand-in plays the editor's part, so the game's own editor paths run.</summary>
        public static bool isEditor => true;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class PlayerPrefs
    {
        const string FILE = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(FILE)
            ? File.ReadAllLines(FILE).Where(l => l.Contains('=')).Select(l => l.Split('=', 2)).ToDictionary(p => p[0].Trim(), p => p[1].Trim())
            : new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out var value) ? value : defaultValue;
        }
        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Each set rewrites the whole file at once; Unity keeps changes in memory until Save
            // or a normal quit.
            File.WriteAllLines(FILE, Values.Select(p => p.Key + "=" + p.Value));
        }
        /// <summary>
        /// Ints and strings share one table, so reading as an int a key that SetString gave a
        /// non-numeric value throws, where Unity's GetInt returns the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return int.Parse(GetString(key, defaultValue.ToString())); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
    }

    public static class Resources
    {
        static string Folder(string path) { return Path.Combine(AppContext.BaseDirectory, "Resources", path); }

        /// <summary>
        /// Builds a page's prefab from its view, Resources/NAME.txt: a line per object, its path
        /// under the root, a colon, and the component types on it; no file gives a blank object.
        /// </summary>
        public static GameObject Load(string path)
        {
            var prefab = new GameObject(path);
            GameObject.roots.Remove(prefab);
            var file = Folder(path + ".txt");
            var types = typeof(Resources).Assembly.GetTypes();
            foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
            {
                int colon = line.LastIndexOf(':');
                var t = prefab.transform;
                foreach (var part in line.Substring(0, colon).Split('/', StringSplitOptions.RemoveEmptyEntries))
                {
                    var child = t.Find(part);
                    if (child == null)
                    {
                        child = new GameObject(part).transform;
                        child.SetParent(t);
                    }
                    t = child;
                }
                foreach (var type in line.Substring(colon + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    t.gameObject.Attach((Component)Activator.CreateInstance(types.First(x => x.Name == type)));
            }
            return prefab;
        }

        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            // A missing folder throws here; Unity's LoadAll returns an empty array.
            return Directory.GetFiles(Folder(path)).OrderBy(f => f).Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }

    public class AndroidJavaClass
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }

        /// <summary>No device here: the call is logged.</summary>
        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }
}
