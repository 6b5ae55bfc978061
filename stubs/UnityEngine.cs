// Stand-in for the Unity engine: only the members the game's scripts call, with a small runtime
// (Engine) that builds scenes, runs frames of 0.02 s, coroutines, Invoke, physics steps and
// PlayerPrefs. It is not Unity; nothing is rendered and no sound is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    /// <summary>Kept as Euler angles in degrees; enough for copying a rotation.</summary>
    public struct Quaternion { public Vector3 eulerAngles; }

    public class HideInInspector : Attribute { }
    public enum KeyCode { Escape }
    public static class SleepTimeout { public const int NeverSleep = -1; }
    public static class Screen { public static int sleepTimeout; }

    public class Object
    {
        public string name;
        /// <summary>
        /// This truth test and == check only the reference; in Unity they also treat a destroyed
        /// object as null.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !ReferenceEquals(a, b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public static T FindObjectOfType<T>() where T : Component =>
            Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        public static void DontDestroyOnLoad(Object o) => Engine.Kept.Add(o as GameObject ?? ((Component)o).gameObject);
    }

    public class Sprite : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        /// <summary>
        /// A writable field here, while in Unity activeSelf is read-only and changes only through
        /// SetActive; assigning it sends no Awake.
        /// </summary>
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            // Unity runs Awake inside AddComponent on an active object; this stub defers it to
            // ApplyLoad while a scene is building.
            if (!Engine.Building && c is MonoBehaviour && activeInHierarchy) Engine.Awaken(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component AddComponent(Type type) => (Component)GetType().GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(type).Invoke(this, null);
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            var c = GetComponent<T>();
            return c != null ? c : transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(x => x != null);
        }
        public bool CompareTag(string t) => tag == t;

        /// <summary>
        /// Unity's SetActive also sends OnEnable and OnDisable; this stub sends only Awake, once
        /// per script, and nothing when deactivating.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value || Engine.Building) return;
            foreach (var g in Engine.Objects.ToList())
                if (g.activeInHierarchy && g.transform.IsUnder(transform))
                    g.components.ForEach(Engine.Awaken);
        }

        /// <summary>
        /// Unity's Find also takes a path with slashes; here only an exact name matches.
        /// FindWithTag gives null for a tag that is not defined, where Unity throws.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class Transform : Component
    {
        Vector3 local;
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 eulerAngles;
        /// <summary>
        /// The same field as eulerAngles; in Unity the two differ under a rotated parent.
        /// </summary>
        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
        public Quaternion rotation { get => new Quaternion { eulerAngles = eulerAngles }; set => eulerAngles = value.eulerAngles; }
        public Vector3 position
        {
            // Only the parent's position counts; unlike Unity, parent rotation and scale do not
            // move children.
            get => parentT == null ? local : parentT.position + local;
            set => local = parentT == null ? value : value - parentT.position;
        }
        public Transform parent
        {
            get => parentT;
            set
            {
                var p = position;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
            }
        }
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        /// <summary>
        /// Unlike Unity, only direct children by exact name; no path.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
        public Vector3 forward => TransformDirection(new Vector3(0, 0, 1));
        internal bool IsUnder(Transform t) => this == t || (parentT != null && parentT.IsUnder(t));

        /// <summary>Turns a local direction by this transform's Euler angles (z, then x, then y).</summary>
        public Vector3 TransformDirection(Vector3 v)
        {
            double r = Math.PI / 180, cz = Math.Cos(eulerAngles.z * r), sz = Math.Sin(eulerAngles.z * r);
            double cx = Math.Cos(eulerAngles.x * r), sx = Math.Sin(eulerAngles.x * r);
            double cy = Math.Cos(eulerAngles.y * r), sy = Math.Sin(eulerAngles.y * r);
            double x = v.x * cz - v.y * sz, y = v.x * sz + v.y * cz, z = v.z;
            double y2 = y * cx - z * sx, z2 = y * sx + z * cx;
            return new Vector3((float)(x * cy + z2 * sy), (float)y2, (float)(-x * sy + z2 * cy));
        }
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class MeshRenderer : Behaviour { public Material material; }
    public class Animator : Behaviour { }
    public class LensFlare : Behaviour { }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1;
        public Vector3 velocity;
        public void AddForce(Vector3 force)
        {
            // Velocity changes at once; unlike Unity there is no gravity, drag or collision, and
            // only Engine.Step moves the body.
            if (!isKinematic) velocity = velocity + force * (Time.fixedDeltaTime / mass);
        }
        public void AddRelativeForce(Vector3 force) => AddForce(transform.TransformDirection(force));
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// Plays even when disabled and stays playing until Stop; in Unity a disabled source does
        /// not play and a non-looping clip stops when it ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip c) => isPlaying = true;
    }

    public class YieldInstruction { }
    public class Coroutine : YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Never read here: the scene loads even when false, while Unity holds the load until it is
        /// true.
        /// </summary>
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Engine.Routine { owner = this, body = routine };
            Engine.Routines.Add(c);
            Engine.Step(c);
            return new Coroutine();
        }
        public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);
        public void InvokeRepeating(string method, float time, float repeatRate) =>
            Engine.Invokes.Add(new Engine.Pending { owner = this, method = method, at = Engine.Clock + time, every = repeatRate });
        public static void print(object message) => Debug.Log(message);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time, fixedTime;
        public const float fixedDeltaTime = Engine.Frame;
        public static float deltaTime => Engine.Frame * timeScale;
    }

    public static class Input
    {
        public static bool GetKeyDown(string name) => Engine.KeysDown.Contains(name.ToLowerInvariant());
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());
    }

    public static class Application
    {
        public static int loadedLevel => Engine.Loaded;
        public static void LoadLevel(string name) => Engine.Request(name);
        public static void LoadLevel(int index) => Engine.Request(Engine.Scenes[index].name);
        public static void Quit() => Engine.QuitRequested = true;
        /// <summary>
        /// Only logs; Unity opens the link, and CaptureScreenshot writes an image file.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        public static void CaptureScreenshot(string file, int superSize) => Debug.Log("CaptureScreenshot: " + file + " x" + superSize);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();

        /// <summary>One line a key: name, type (int, float or string), value; tab-separated.</summary>
        public static void Save()
        {
            if (Engine.PrefsFile != null)
                File.WriteAllLines(Engine.PrefsFile, values.Select(kv => kv.Key + "\t" + kv.Value.GetType().Name + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
        internal static void Load()
        {
            values.Clear();
            if (Engine.PrefsFile == null || !File.Exists(Engine.PrefsFile)) return;
            foreach (var p in File.ReadAllLines(Engine.PrefsFile).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                values[p[0]] = p[1] == "Int32" ? int.Parse(p[2]) : p[1] == "Single" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
        }
    }

    /// <summary>
    /// The runtime the host drives: scenes registered by name in build order, frame stepping and
    /// the messages Unity would send. Scene loads wait for the end of the frame or host command.
    /// </summary>
    public static class Engine
    {
        public const float Frame = 0.02f;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> Kept = new HashSet<GameObject>();
        public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();
        public static readonly HashSet<string> KeysDown = new HashSet<string>();
        public static string PrefsFile;
        public static bool Building, QuitRequested;
        public static int Loaded = -1;
        static string requested;
        static AsyncOperation requestOp;
        static readonly HashSet<string> nextKeys = new HashSet<string>();

        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public AsyncOperation op; }
        internal class Pending { public MonoBehaviour owner; public string method; public double at, every; }
        internal static double Clock;
        internal static readonly List<Routine> Routines = new List<Routine>();
        internal static readonly List<Pending> Invokes = new List<Pending>();

        public static string SceneName => Loaded < 0 ? "" : Scenes[Loaded].name;

        /// <summary>Clears every object, timer and pref, as a fresh start of the game.</summary>
        public static void Reset(string prefsFile)
        {
            Objects.Clear(); Kept.Clear(); Routines.Clear(); Invokes.Clear(); KeysDown.Clear(); nextKeys.Clear();
            Loaded = -1; requested = null; QuitRequested = false;
            Time.timeScale = 1; Time.time = Time.fixedTime = 0; Clock = 0;
            PrefsFile = prefsFile;
            PlayerPrefs.Load();
        }

        internal static AsyncOperation Request(string name)
        {
            requested = name;
            return requestOp = new AsyncOperation();
        }

        public static void PressKey(string name) => nextKeys.Add(name.ToLowerInvariant());

        /// <summary>Loads a scene now when one was asked for; an unknown name is logged and the scene stays.</summary>
        public static void ApplyLoad()
        {
            if (requested == null) return;
            int index = Scenes.FindIndex(s => s.name == requested);
            string name = requested;
            var op = requestOp;
            requested = null;
            if (index < 0) { Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build."); return; }
            Objects.RemoveAll(g => !Kept.Contains(g));
            Routines.RemoveAll(r => !Kept.Contains(r.owner.gameObject));
            Invokes.RemoveAll(p => !Kept.Contains(p.owner.gameObject));
            Loaded = index;
            Building = true;
            try { Scenes[index].build(); } finally { Building = false; }
            foreach (var g in Objects.ToList())
                if (g.activeInHierarchy) g.components.ForEach(Awaken);
            op.isDone = true;
            Debug.Log("Loaded scene " + name);
            StartPending();
        }

        internal static void Awaken(Component c)
        {
            if (c is MonoBehaviour m && !m.awoken) { m.awoken = true; Call(m, "Awake"); }
        }

        static IEnumerable<MonoBehaviour> Live() => Objects.ToList().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(m => m.enabled && Objects.Contains(m.gameObject));

        static void StartPending()
        {
            foreach (var m in Live().Where(m => !m.started)) { m.started = true; Call(m, "Start"); }
        }

        /// <summary>One frame: Start, FixedUpdate and physics (while time runs), Update, coroutines and Invoke, LateUpdate.</summary>
        public static void Step()
        {
            KeysDown.Clear(); KeysDown.UnionWith(nextKeys); nextKeys.Clear();
            StartPending();
            if (Time.timeScale > 0)
            {
                foreach (var m in Live()) Call(m, "FixedUpdate");
                foreach (var r in Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null && !r.isKinematic))
                    r.transform.position = r.transform.position + r.velocity * Frame;
                Time.fixedTime += Frame;
            }
            Time.time = (float)(Clock += Time.deltaTime);
            foreach (var m in Live()) Call(m, "Update");
            foreach (var r in Routines.ToList())
                if (Clock >= r.until && (r.op == null || r.op.isDone)) Step(r);
            foreach (var p in Invokes.ToList().Where(p => Clock >= p.at - 0.0001))
            {
                if (p.every > 0) p.at += p.every; else Invokes.Remove(p);
                if (Objects.Contains(p.owner.gameObject)) Call(p.owner, p.method);
            }
            foreach (var m in Live()) Call(m, "LateUpdate");
            ApplyLoad();
        }

        internal static void Step(Routine r)
        {
            if (!r.owner.gameObject.activeInHierarchy || !Objects.Contains(r.owner.gameObject)) { Routines.Remove(r); return; }
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Debug.Log(e); more = false; }
            if (!more) { Routines.Remove(r); return; }
            r.until = r.body.Current is WaitForSeconds w ? Clock + w.seconds - 0.0001 : 0;
            r.op = r.body.Current as AsyncOperation;
        }

        /// <summary>Calls a script method by name, private ones too; an exception is printed and play goes on.</summary>
        public static void Call(Component target, string method, params object[] args)
        {
            var mi = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            if (mi == null) return;
            try { mi.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }

        /// <summary>Sends a message (OnTriggerEnter, OnCollisionEnter...) to every script on an active object.</summary>
        public static void Send(GameObject to, string message, object arg)
        {
            if (!to.activeInHierarchy) return;
            foreach (var m in to.components.OfType<MonoBehaviour>().ToList()) Call(m, message, arg);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Button : Behaviour { }
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.Request(sceneName);
    }
}
