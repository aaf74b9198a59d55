// Stand-in for the Unity engine: a plain object and component model with Unity's messages and
// coroutines on simulated time, so the game's scripts run without the engine. No physics and no
// rendering: the host delivers trigger messages with SendMessage and steps frames with Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>Only copied by the scripts, so it holds the Euler angles it stands for.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black => new Color { a = 1 };
    }

    public enum KeyCode { Escape }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag in this stub, whereas Unity throws when a tag is set
        /// that the project does not define.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Activate(this, value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The new component is not woken here: Awake and OnEnable wait for the next
            // Engine.Step, whereas Unity calls Awake at once on an active object.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal IEnumerable<Behaviour> behaviours => components.OfType<Behaviour>().ToList();

        /// <summary>Calls the method on every script of an active object, as Unity does.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var b in behaviours) Engine.Call(b, methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition, localEulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        // Parents only offset their children: there is no rotation or scale in the hierarchy.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles;
            set => localEulerAngles = parent == null ? value : value - parent.eulerAngles;
        }

        public Quaternion rotation
        {
            get => new Quaternion { euler = eulerAngles };
            set => eulerAngles = value.euler;
        }
    }

    public class Collider : Component { }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awake, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awake && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Canvas : Behaviour { }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animation : Component
    {
        /// <summary>
        /// Only logs the clip name; Unity's Animation.Play plays the clip and returns whether it
        /// could.
        /// </summary>
        public void Play(string animation) => Debug.Log(gameObject.name + " plays " + animation);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only sets the flag, which stays true until Stop; in Unity isPlaying turns false by
        /// itself when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, and only ints are kept, unlike Unity, which
        /// saves them to disk and also stores floats and strings.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        /// <summary>Every line logged so far, for the host to read back.</summary>
        public static readonly List<string> Logged = new List<string>();

        public static void Log(object message)
        {
            // A null message throws here because ToString is called on it; Unity logs "Null"
            // instead.
            Logged.Add(message.ToString());
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        /// <summary>For the host: the key goes down during the next frame.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// Only logs the address; Unity opens it in the browser or in the app that handles it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        /// <summary>Ends the current scene's objects and records the index; the host builds the next scene.</summary>
        public static void LoadLevelAsync(int index)
        {
            // The old scene ends at once; in Unity the load completes on later frames and the call
            // returns an AsyncOperation.
            Engine.EndScene();
            loadedLevel = index;
            Debug.Log("Scene " + index + " loaded");
        }
    }

    /// <summary>For the host: steps frames on simulated time and sends Unity's messages.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static double time;

        /// <summary>One frame: Awake and OnEnable for new active scripts, Start, Update, then coroutines.</summary>
        public static void Step(float seconds = 0.02f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (var o in objects.ToList()) if (o.activeInHierarchy) foreach (var b in o.behaviours) if (!b.awake) Wake(b);
            foreach (var b in Live().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
            foreach (var b in Live().Where(b => b.started)) if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (var c in coroutines.ToList()) if (coroutines.Contains(c) && time >= c.resumeAt) Resume(c);
            Input.pressed.Clear();
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += 0.02f) Step();
        }

        /// <summary>Starts over with an empty scene, clock and preferences.</summary>
        public static void Reset()
        {
            EndScene();
            time = 0;
            Time.timeScale = 1;
            Application.loadedLevel = 0;
            PlayerPrefs.DeleteAll();
            Debug.Logged.Clear();
        }

        static IEnumerable<Behaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.behaviours).Where(b => b.awake && b.enabled).ToList();

        static void Wake(Behaviour b)
        {
            if (!b.awake) { b.awake = true; Call(b, "Awake"); }
            if (b.enabled) Call(b, "OnEnable");
        }

        internal static void Activate(GameObject o, bool value)
        {
            foreach (var b in o.behaviours)
            {
                if (value) Wake(b);
                else if (b.awake && b.enabled) { coroutines.RemoveAll(c => c.owner == b); Call(b, "OnDisable"); }
            }
            for (int i = 0; i < o.transform.childCount; i++)
                if (o.transform.GetChild(i).gameObject.activeSelf) Activate(o.transform.GetChild(i).gameObject, value);
        }

        internal static void EndScene()
        {
            foreach (var o in objects.ToList()) if (o.transform.parent == null && o.activeSelf) Activate(o, false);
            objects = new List<GameObject>();
            coroutines = new List<Coroutine>();
        }

        internal static void Call(Behaviour b, string methodName, object value = null)
        {
            var m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            if (c.routine.MoveNext()) c.resumeAt = time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
            else coroutines.Remove(c);
        }
    }
}
