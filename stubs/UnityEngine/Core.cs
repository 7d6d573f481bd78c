// Plain stand-in of the Unity engine's object model (objects, components, scripts, transforms) and
// Host, the host's part: the scene registry, the frame step and the input feed. Only what the
// game's scripts use; the README says how it behaves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Self first, then the children depth first.</summary>
        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        public void SetActive(bool value)
        {
            var before = Tree().Where(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            foreach (GameObject g in Tree().ToList())
                if (g.activeInHierarchy != before.Contains(g))
                    foreach (Behaviour b in g.GetComponents<Behaviour>())
                        if (b.enabled) Host.Toggle(b, g.activeInHierarchy);
        }

        /// <summary>Calls the method, whatever its access, on every script of this object.</summary>
        public void SendMessage(string method, params object[] args)
        {
            // Unity's SendMessage passes at most one value and logs an error when no script has
            // the method. This stub passes any number of arguments and does nothing when no method
            // matches. It calls the first method of that name whose parameter count matches,
            // whatever the parameter types.
            foreach (MonoBehaviour m in GetComponents<MonoBehaviour>()) m.Send(method, args);
        }

        public static GameObject Find(string path) => Host.Lookup(path, true);
        /// <summary>
        /// An undefined tag gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.Tree().SelectMany(g => g.GetComponents<T>()).ToArray();
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (gameObject.activeInHierarchy) Host.Toggle(this, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);

        public void InvokeRepeating(string method, float time, float rate) =>
            Host.timers.Add(new Host.Timer { owner = this, method = method, due = Host.time + time, rate = rate });

        public bool IsInvoking(string method) => Host.timers.Any(t => t.owner == this && t.method == method);

        /// <summary>
        /// Unlike Unity, this stub returns no Coroutine, so a routine started here cannot be passed
        /// to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var t = new Host.Timer { owner = this, routine = routine };
            Host.timers.Add(t);
            Host.Step(t);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal void Send(string method, params object[] args)
        {
            var key = (GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            try { m?.Invoke(this, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException); }
        }
    }

    public class Transform : Component
    {
        /// <summary>World position: children do not follow their parent.</summary>
        public Vector3 position;
        public Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform up_;

        /// <summary>
        /// Here rotation is the same as localRotation, so a parent's turn never reaches its
        /// children. In Unity, rotation is the world rotation, which combines the rotations of all
        /// parents.
        /// </summary>
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Transform parent { get => up_; set { up_?.children.Remove(this); up_ = value; value?.children.Add(this); } }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Transform GetChild(int i) => children[i];
        public void Translate(Vector3 v) => position += rotation * v;
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The host's part, played by Unity's player: scenes, frames and input.</summary>
    public static class Host
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static double time, realTime, levelStart;
        static bool inFrame, building;
        static int pending = -1;

        public static void Register(int buildIndex, Action builder) => builders[buildIndex] = builder;

        public static List<GameObject> Objects => objects.ToList();

        /// <summary>Every object of the scene, active or not, by name or Parent/Child path.</summary>
        public static GameObject Lookup(string path, bool activeOnly = false)
        {
            string[] names = path.Trim('/').Split('/');
            return objects.FirstOrDefault(g => (!activeOnly || g.activeInHierarchy) && Matches(g.transform, names));
        }

        static bool Matches(Transform t, string[] names)
        {
            for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.name != names[i]) return false;
            return true;
        }

        static IEnumerable<MonoBehaviour> Scripts() => objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
        static bool Live(MonoBehaviour m) => m.enabled && m.gameObject.activeInHierarchy && objects.Contains(m.gameObject);

        internal static void Toggle(Behaviour b, bool on)
        {
            if (building || !(b is MonoBehaviour m)) return;
            if (on && !m.awoken)
            {
                m.awoken = true;
                m.Send("Awake");
            }
            if (m.awoken) m.Send(on ? "OnEnable" : "OnDisable");
        }

        internal static void LoadLevel(int buildIndex)
        {
            if (inFrame) pending = buildIndex;
            else Load(buildIndex);
        }

        public static void Load(int buildIndex)
        {
            pending = -1;
            if (!builders.ContainsKey(buildIndex))
            {
                Debug.Log("scene " + buildIndex + " is not in the build");
                return;
            }
            foreach (MonoBehaviour m in Scripts().Where(m => m.awoken))
            {
                if (Live(m)) m.Send("OnDisable");
                m.Send("OnDestroy");
            }
            objects.Clear();
            timers.Clear();
            Application.loadedLevel = buildIndex;
            levelStart = time;
            building = true;
            try { builders[buildIndex](); }
            finally { building = false; }
            foreach (MonoBehaviour m in Scripts().Where(Live)) Toggle(m, true);
        }

        /// <summary>One frame of 1/60 s: Start where due, Update, invokes and coroutines, LateUpdate, a pending load.</summary>
        public static void Frame()
        {
            inFrame = true;
            // deltaTime is always timeScale/60 in this stub, unlike Unity, where it is the
            // measured length of the last frame.
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            realTime += 1 / 60.0;
            var scripts = Scripts();
            foreach (MonoBehaviour m in scripts.Where(m => !m.started && Live(m)))
            {
                m.started = true;
                m.Send("Start");
            }
            foreach (MonoBehaviour m in scripts.Where(m => m.started && Live(m))) m.Send("Update");
            foreach (Timer t in timers.ToList())
            {
                if (t.due > time || !timers.Contains(t)) continue;
                if (t.routine != null) Step(t);
                else
                {
                    if (t.rate > 0) t.due += t.rate;
                    else timers.Remove(t);
                    t.owner.Send(t.method);
                }
            }
            foreach (MonoBehaviour m in scripts.Where(Live)) m.Send("LateUpdate");
            Input.EndFrame();
            inFrame = false;
            if (pending >= 0) Load(pending);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        internal static void Step(Timer t)
        {
            if (!t.routine.MoveNext()) timers.Remove(t);
            else t.due = time + ((t.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        /// <summary>Pointer at x, y; state down, hold or up: button 0 in the next frame.</summary>
        public static void Mouse(float x, float y, string state)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.down = state == "down";
            Input.up = state == "up";
            Input.held = state != "up";
        }

        /// <summary>A key going down in the next frame: a KeyCode name or a name such as "return".</summary>
        public static void Key(string name) => Input.keys.Add(name.ToLowerInvariant());

        /// <summary>One touch in the next frame. It stays down, Stationary, until a touch Ended.</summary>
        public static void Touch(float x, float y, TouchPhase phase) =>
            Input.touch = new Touch { position = new Vector2(x, y), phase = phase };

        public static void Platform(RuntimePlatform platform) => Application.platform = platform;

        /// <summary>A fresh run: saved prefs, time, input and platform as at start-up.</summary>
        public static void Reset()
        {
            PlayerPrefs.ints.Clear();
            Time.timeScale = 1;
            Input.touch = null;
            Mouse(0, 0, "up");
            Input.EndFrame();
            Application.platform = RuntimePlatform.WindowsEditor;
        }
    }
}
