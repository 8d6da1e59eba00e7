// Stand-in for the Unity engine (namespace UnityEngine). It is not the engine: it holds only the
// members the game's scripts call, with the behaviour they rely on, plus the host part (Engine)
// that the example and the tests use to build scenes, run frames and press keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using Newtonsoft.Json;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        // As in Unity, a destroyed object tests false and equals null.
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
                return !a && !b;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once in this stub, with OnDisable and OnDestroy called
            // straight away; Unity waits until the end of the current frame. Code that reads the
            // object later in the same frame sees null here.
            if (obj is GameObject go)
                Engine.DestroyObject(go);
            else if (obj is Component c)
                Engine.DestroyComponent(c);
            else if (obj)
                obj.destroyed = true;
        }

        public static void DestroyImmediate(Object obj)
        {
            Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            // A child is marked as well, but LoadScene spares only marked roots, so a marked child
            // is still destroyed with its parent; Unity warns in that case that only root objects
            // are kept.
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects.ToList())
            {
                if (go.activeInHierarchy)
                {
                    T found = go.GetComponent<T>();
                    if (found)
                        return found;
                }
            }
            return null;
        }

        /// <summary>
        /// A copy of the object's GameObject with its components and children; references inside
        /// the copied hierarchy point at the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Engine.Clone(source, null, map);
            foreach (Component c in map.Values.OfType<Component>().ToList())
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    // Every field is copied as it is, private and non-serialized ones included,
                    // and only fields that hold a reference directly are pointed at the copies.
                    // Unity copies serialized fields only, and it also redirects references held
                    // in lists and arrays.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        if (value != null && !f.FieldType.IsValueType && map.TryGetValue(value, out object mapped))
                            f.SetValue(c, mapped);
                    }
                }
            }
            if (copy.activeInHierarchy && !Engine.loading)
                Engine.Activate(copy);
            return (T)map[original];
        }

        internal Object CloneShallow()
        {
            return (Object)MemberwiseClone();
        }

        public override string ToString()
        {
            // Gives the bare name, whereas Unity adds the type in brackets, as in "Player
            // (UnityEngine.GameObject)".
            return name;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keepOnLoad;
        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (!Engine.loading && activeInHierarchy)
                Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found && !c.destroyed)
                    return found;
            }
            return default(T);
        }

        /// <summary>
        /// This object's components of type T and those of its children, depth first, self
        /// included.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy)
                return;
            list.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, includeInactive, list);
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed)
                return;
            bool was = activeInHierarchy;
            active = value;
            if (Engine.loading || was == activeInHierarchy)
                return;
            if (value)
                Engine.Activate(this);
            else
                Engine.Deactivate(this, true);
        }

        /// <summary>
        /// Calls the named message on every component of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A message that no component has is skipped silently; Unity's SendMessage without
            // options logs an error when nothing receives it.
            foreach (Component c in components.ToList())
                Engine.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken;
        internal bool started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class Behaviour : Component
    {
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal object wait;
        internal float resumeAt;
        internal bool stopped;
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Runs the routine to its first yield at once; the engine resumes it on later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine };
            // On an inactive object the routine is neither run nor stored, and the returned
            // Coroutine does nothing; Unity logs an error in that case.
            if (!gameObject.activeInHierarchy)
                return co;
            coroutines.Add(co);
            Engine.Resume(co);
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.Where(c => c.routine == routine))
                co.stopped = true;
            coroutines.RemoveAll(c => c.routine == routine);
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines)
                co.stopped = true;
            coroutines.Clear();
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>
        /// Position and rotation are stored for each object alone and do not follow the parent:
        /// moving a parent leaves its children where they were, unlike Unity's world positions.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
            }
        }

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The host part: what the engine itself does around the scripts.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Loads a scene: every object not kept by DontDestroyOnLoad goes, build creates the new
        /// scene's objects and links their fields, then they wake (Awake, OnEnable) as Unity's do.
        /// </summary>
        public static void LoadScene(Action build)
        {
            SceneManagement.SceneManager.requestedScene = null;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList())
                DestroyObject(go);
            int first = objects.Count;
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in objects.Skip(first).ToList())
            {
                if (go.activeInHierarchy && (go.transform.parent == null || go.transform.parent.gameObject.keepOnLoad))
                    Activate(go);
            }
        }

        /// <summary>
        /// One frame of delta seconds: Start where due, Update, then coroutines; each in turn for
        /// every script, the newest object first.
        /// </summary>
        public static void Step(float delta = 1f / 60f)
        {
            Input.down = Input.pressed;
            Input.pressed = new HashSet<KeyCode>();
            Time.deltaTime = delta * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Reverse().ToList();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started && Live(b))
                {
                    b.started = true;
                    // The return value is dropped, so a Start declared as IEnumerator never runs
                    // its body in this stub; Unity runs such a Start as a coroutine.
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started && Live(b))
                    Call(b, "Update");
            }
            foreach (MonoBehaviour b in behaviours)
            {
                foreach (Coroutine co in b.coroutines.ToList())
                {
                    if (!co.stopped && Live(b) && Due(co))
                        Resume(co);
                }
            }
            Input.down.Clear();
        }

        public static void PressKey(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        /// <summary>
        /// Destroys every object, kept ones included, and clears the engine's state and
        /// PlayerPrefs' memory: a fresh start for a test.
        /// </summary>
        public static void Reset()
        {
            // An OnDestroy may make a new object (a singleton); those go too.
            for (int round = 0; round < 10 && objects.Count > 0; round++)
            {
                foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
                    DestroyObject(go);
            }
            objects.Clear();
            loading = false;
            Time.time = 0;
            Time.timeScale = 1;
            Input.pressed.Clear();
            SceneManagement.SceneManager.requestedScene = null;
            PlayerPrefs.Open(null);
            Application.quitRequested = false;
            Application.openedURL = null;
            Application.platform = RuntimePlatform.LinuxPlayer;
        }

        static bool Live(Component c)
        {
            return !c.destroyed && c.gameObject.activeInHierarchy;
        }

        static bool Due(Coroutine co)
        {
            if (co.wait is WaitForSeconds)
                return Time.time >= co.resumeAt;
            if (co.wait is WWW www)
                return www.isDone;
            // Any other yielded value, such as a Coroutine or a nested IEnumerator, counts as due
            // at the next frame; Unity waits for that routine to finish.
            return true;
        }

        internal static void Resume(Coroutine co)
        {
            if (co.routine.MoveNext())
            {
                co.wait = co.routine.Current;
                if (co.wait is WaitForSeconds w)
                    co.resumeAt = Time.time + w.seconds;
            }
            else
            {
                co.stopped = true;
            }
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (!c.destroyed && c.gameObject.activeInHierarchy)
                Call(c, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (go.destroyed || !go.activeInHierarchy)
                    return;
                if (!c.destroyed)
                    Wake(c);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                    Activate(child.gameObject);
            }
        }

        internal static void Deactivate(GameObject go, bool root)
        {
            if (!root && !go.activeSelf)
                return;
            foreach (Component c in go.components.ToList())
            {
                if (c is MonoBehaviour b)
                    b.StopAllCoroutines();
                if (c.awoken && !c.destroyed)
                    Call(c, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToList())
                Deactivate(child.gameObject, false);
        }

        internal static void DestroyObject(GameObject go)
        {
            if (!go)
                return;
            if (go.activeInHierarchy)
                Deactivate(go, true);
            Remove(go);
            go.transform.parent = null;
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
                Remove(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                if (c.awoken && !c.destroyed)
                    Call(c, "OnDestroy");
                c.destroyed = true;
            }
            objects.Remove(go);
        }

        internal static void DestroyComponent(Component c)
        {
            if (!c || c is Transform)
                return;
            if (c.awoken && c.gameObject.activeInHierarchy)
                Call(c, "OnDisable");
            if (c.awoken)
                Call(c, "OnDestroy");
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        internal static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.parent = parent;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
            {
                var clone = (Component)c.CloneShallow();
                clone.gameObject = copy;
                clone.awoken = false;
                clone.started = false;
                if (clone is MonoBehaviour b)
                    b.coroutines = new List<Coroutine>();
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// Calls a message by name, whatever its access, as Unity does.
        /// </summary>
        internal static void Call(Component c, string name, params object[] args)
        {
            var key = (c.GetType(), name + args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = c.GetType(); t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                }
                methods[key] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                // The script's own exception is rethrown out of Step or LoadScene and ends the
                // frame there; Unity logs such an exception and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        /// <summary>
        /// t is clamped to 0..1.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }

        internal N.Vector3 ToNumerics() { return new N.Vector3(x, y, z); }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 left { get { return new Vector2(-1, 0); } }

        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>
        /// Degrees; z first, then x, then y, as in Unity.
        /// </summary>
        public static Quaternion Euler(Vector3 euler)
        {
            const float rad = (float)(Math.PI / 180);
            return From(N.Quaternion.CreateFromYawPitchRoll(euler.y * rad, euler.x * rad, euler.z * rad));
        }

        /// <summary>
        /// The rotation whose z axis looks along forward and whose y axis leans to upwards.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            N.Vector3 f = N.Vector3.Normalize(forward.ToNumerics());
            // A zero forward, or one parallel to upwards, leaves r undefined and fills the result
            // with NaN; Unity returns the identity rotation for a zero forward.
            N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(upwards.ToNumerics(), f));
            N.Vector3 u = N.Vector3.Cross(f, r);
            var m = new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return From(N.Quaternion.CreateFromRotationMatrix(m));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return From(N.Quaternion.Slerp(N.Quaternion.Normalize(a.ToNumerics()), N.Quaternion.Normalize(b.ToNumerics()), Math.Clamp(t, 0f, 1f)));
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            N.Vector3 r = N.Vector3.Transform(v.ToNumerics(), N.Quaternion.Normalize(q.ToNumerics()));
            return new Vector3(r.X, r.Y, r.Z);
        }

        N.Quaternion ToNumerics() { return new N.Quaternion(x, y, z, w); }

        static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// max is left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        /// <summary>
        /// Both ends can come out.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)(random.Next(0, 1000001) / 1000000.0);
        }
    }

    /// <summary>
    /// Saved values, kept for the process and, when the host names a file, in that file.
    /// </summary>
    public static class PlayerPrefs
    {
        class Saved
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Saved saved = new Saved();
        static string file;

        /// <summary>
        /// Host part: keep the values in this file (null: memory only), loading what it holds.
        /// </summary>
        public static void Open(string path)
        {
            file = path;
            saved = path != null && System.IO.File.Exists(path)
                ? JsonConvert.DeserializeObject<Saved>(System.IO.File.ReadAllText(path))
                : new Saved();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return saved.ints.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return saved.floats.TryGetValue(key, out float v) ? v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return saved.strings.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Clear(key);
            saved.ints[key] = value;
            // Each Set rewrites the whole file at once when one is open; Unity keeps changes in
            // memory until Save or a normal quit.
            Save();
        }

        public static void SetFloat(string key, float value)
        {
            Clear(key);
            saved.floats[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Clear(key);
            saved.strings[key] = value;
            Save();
        }

        static void Clear(string key)
        {
            saved.ints.Remove(key);
            saved.floats.Remove(key);
            saved.strings.Remove(key);
        }

        public static void Save()
        {
            if (file != null)
                System.IO.File.WriteAllText(file, JsonConvert.SerializeObject(saved));
        }
    }

    public static class Time
    {
        /// <summary>
        /// Scaled by timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 and 320 dpi unless the host sets them; Unity reports the real
        /// display.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi { get; set; } = 320;
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer,
        OSXPlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Fixed values in this stub; Unity takes both from the player settings.
        /// </summary>
        public static string identifier { get { return "com.example.runner"; } }
        public static string version { get { return "1.0"; } }
        /// <summary>
        /// Host part: whether Quit was asked for, and the last URL opened.
        /// </summary>
        public static bool quitRequested { get; internal set; }
        public static string openedURL { get; internal set; }

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            // Gives the machine's name, so every run on one computer shares it; Unity gives an id
            // for the device.
            get { return Environment.MachineName; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// A real HTTP GET; yielding it waits until it is done. Offline it fails at once.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly System.Threading.Tasks.Task<byte[]> request;

        /// <summary>
        /// Host part: the last URL asked for.
        /// </summary>
        public static string lastURL { get; private set; }

        public WWW(string url)
        {
            lastURL = url;
            request = client.GetByteArrayAsync(url);
        }

        public bool isDone
        {
            get { return request.IsCompleted; }
        }

        public string error
        {
            get
            {
                if (request.IsFaulted)
                    return request.Exception.InnerException.Message;
                return request.IsCanceled ? "Request timed out" : null;
            }
        }

        public byte[] bytes
        {
            get { return request.IsCompletedSuccessfully ? request.Result : new byte[0]; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public static string EscapeURL(string s)
        {
            return System.Net.WebUtility.UrlEncode(s);
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<int, bool> bools = new Dictionary<int, bool>();

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char ch in name)
                hash = hash * 31 + ch;
            // Gives other numbers than Unity's StringToHash, so only ids made by this method match
            // the names used here. The sum wraps on overflow, since it is unchecked.
            return hash;
        }

        public void SetBool(string name, bool value)
        {
            SetBool(StringToHash(name), value);
        }

        public void SetBool(int id, bool value)
        {
            bools[id] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(StringToHash(name), out bool v) && v;
        }
    }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            // The rect, pivot and pixelsPerUnit are ignored; the sprite keeps only its texture.
            return new Sprite { texture = texture };
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying turns true only when there is a clip, and then stays true because no clip
            // ever ends in this stub; Unity clears it when a clip that is not looping finishes.
            isPlaying = clip;
        }

        /// <summary>
        /// Nothing is heard here.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Host part: the scene asked for, loaded by the host at the end of the frame.
        /// </summary>
        public static string requestedScene { get; internal set; }

        public static void LoadScene(string sceneName)
        {
            requestedScene = sceneName;
        }
    }
}
