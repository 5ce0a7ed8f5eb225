// Stand-in for the Unity engine's core (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, coroutines, Time). Unity can't be had here; this runs the scripts as Unity runs them:
// messages sent by name, coroutines, Instantiate copying a hierarchy, Destroy at the end of the frame.
// Transforms are planar: rotations turn about z only. Engine, at the end, is the stand-in's own driver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => Engine.Copy(original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Engine.Copy(original, go => { go.transform.position = position; go.transform.rotation = rotation; });

        public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Time.time + t));

        public static Object FindObjectOfType(Type type) =>
            Engine.Active().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? (target as Component).gameObject).transform.root.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool prefab, kept;
        internal bool activeField = true;
        public string tag { get; set; } = "Untagged";
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public GameObject() : this("New Game Object") { }

        public bool activeSelf => activeField;
        public bool active => activeField;
        public bool activeInHierarchy => activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        // A prefab's hierarchy stays out of the scene: only its copies get messages.
        internal bool Live => !destroyed && !transform.root.gameObject.prefab;

        public void SetActive(bool value)
        {
            if (activeField == value) return;
            activeField = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Attach(new T());
            Engine.Refresh(this);
            return c;
        }

        internal T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// A tag no active object carries gives null; any tag string is accepted here, unlike
        /// Unity, which throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.Active().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;
        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool enabledField = true;
        [NonSerialized] internal bool awoken, live, started;

        public bool enabled
        {
            get => enabledField;
            set { if (enabledField == value) return; enabledField = value; Engine.Refresh(gameObject, false); }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string method;
        internal bool stopped;
        internal int frame;
        internal Func<bool> waiting = () => false;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => Run(new Coroutine { routine = routine });

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            return Run(new Coroutine { routine = (IEnumerator)m.Invoke(this, args), method = methodName });
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines.Where(c => c.method == methodName)) c.stopped = true;
        }

        Coroutine Run(Coroutine c)
        {
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // Runs the coroutine to its next yield; null waits a frame, the waits count scaled or real time.
        internal void Step(Coroutine c)
        {
            c.frame = Engine.frame;
            if (c.stopped || !c.routine.MoveNext() || c.stopped) { coroutines.Remove(c); return; }
            float start = Time.time, startReal = Time.realtimeSinceStartup;
            switch (c.routine.Current)
            {
                case WaitForSeconds w: c.waiting = () => Time.time - start < w.seconds; break;
                case WaitForSecondsRealtime w: c.waiting = () => Time.realtimeSinceStartup - startReal < w.seconds; break;
                // Any other yielded value waits a single frame, unlike Unity, which waits for a
                // yielded Coroutine or nested IEnumerator to finish and holds WaitForEndOfFrame
                // until the frame's end.
                default: c.waiting = () => false; break;
            }
        }
    }

    public class Transform : Component
    {
        Vector3 localPositionField;
        float localAngle;
        Vector3 localScaleField = Vector3.one;
        [NonSerialized] Transform parentField;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => localPositionField; set => localPositionField = value; }
        public Vector3 localScale { get => localScaleField; set => localScaleField = value; }
        public int childCount => children.Count;
        public Transform root => parent == null ? this : parent.root;
        public Transform GetChild(int index) => children[index];

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
        float angle => (parent == null ? 0 : parent.angle) + localAngle;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set => localPosition = parent == null ? value : Vector3.Unscale(Quaternion.Euler(0, 0, -parent.angle) * (value - parent.position), parent.lossyScale);
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(0, 0, angle);
            set => localAngle = value.angle - (parent == null ? 0 : parent.angle);
        }

        // Setting the parent keeps the world pose, as Unity does.
        public Transform parent
        {
            get => parentField;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentField?.children.Remove(this);
                parentField = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => localAngle += eulers.z;

        internal IEnumerable<Transform> Walk() => new[] { this }.Concat(children.ToList().SelectMany(t => t.Walk()));
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    /// <summary>
    /// The stand-in's own driver, in place of Unity's player loop: the start registers its scene
    /// builders, loads a scene and runs frames of 1/60 s.
    /// </summary>
    public static class Engine
    {
        public const float Step = 1f / 60;
        public static int frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static int? pendingScene;
        static bool loading;

        /// <summary>Ends every object, as quitting does, and forgets scenes and time: a new start in the same process.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) Kill(g, true);
            objects.Clear();
            doomed.Clear();
            scenes.Clear();
            pendingScene = null;
            frame = 0;
            Time.timeScale = 1;
            Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0;
            Input.Set(Vector3.zero, false, false);
        }

        public static void RegisterScene(int index, Action build) => scenes[index] = build;

        /// <summary>Marks a built hierarchy as a prefab: it gets no messages, only its copies run.</summary>
        public static GameObject Prefab(GameObject root)
        {
            root.prefab = true;
            return root;
        }

        /// <summary>Destroys all that is not kept and builds scene index; its objects wake once it is built.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.transform.root.gameObject.kept).ToList()) Kill(g, true);
            loading = true;
            scenes[index]();
            loading = false;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) Refresh(g);
        }

        internal static IEnumerable<GameObject> Live() => objects.ToList().Where(g => g.Live);

        /// <summary>The scene's active objects, in the order they were made.</summary>
        public static List<GameObject> Active() => Live().Where(g => g.activeInHierarchy).ToList();

        static IEnumerable<MonoBehaviour> Running() => Live().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().Where(b => b.live);

        /// <summary>One frame: Start, physics, Update, coroutines, LateUpdate, destruction, a pending scene load.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            // Real time advances a fixed 1/60 s each frame rather than by the wall clock, unlike
            // Unity.
            Time.realtimeSinceStartup += Step;
            List<MonoBehaviour> starting;
            while ((starting = Running().Where(b => !b.started).ToList()).Count > 0)
                foreach (MonoBehaviour b in starting.Where(b => b.live && !b.started)) { b.started = true; Send(b, "Start"); }
            // Physics steps once a frame by the scaled frame time and FixedUpdate is never sent,
            // unlike Unity, which runs both on their own fixed timestep.
            Physics2D.Simulate(Time.deltaTime);
            foreach (MonoBehaviour b in Running().Where(b => b.started).ToList()) if (b.live) Send(b, "Update");
            foreach (MonoBehaviour m in Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                foreach (Coroutine c in m.coroutines.ToList())
                    if (c.frame < frame && !c.stopped && !c.waiting() && m.gameObject.activeInHierarchy) m.Step(c);
                    else if (c.stopped) m.coroutines.Remove(c);
            foreach (MonoBehaviour b in Running().Where(b => b.started).ToList()) if (b.live) Send(b, "LateUpdate");
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                // A doomed Component or asset is only dropped from the list, unlike Unity, which
                // removes a destroyed component from its GameObject.
                if (d.obj is GameObject g) Kill(g, true);
            }
            if (pendingScene is int scene)
            {
                pendingScene = null;
                LoadScene(scene);
            }
        }

        /// <summary>Runs frames for the given game seconds (real seconds while time is stopped).</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
        }

        // Sends Awake, OnEnable and OnDisable as the object's activity and its behaviours' enabled state require.
        internal static void Refresh(GameObject root, bool deep = true)
        {
            foreach (Transform t in deep ? root.transform.Walk().ToList() : new List<Transform> { root.transform })
            {
                GameObject g = t.gameObject;
                bool on = !loading && g.Live && g.activeInHierarchy;
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                {
                    if (on && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
                    bool want = on && b.enabled && g.activeInHierarchy;
                    if (want && !b.live) { b.live = true; Send(b, "OnEnable"); }
                    else if (!want && b.live) { b.live = false; Send(b, "OnDisable"); }
                    if (!g.activeInHierarchy && b is MonoBehaviour m) m.coroutines.Clear();
                }
            }
        }

        internal static void Kill(GameObject root, bool messages)
        {
            if (root.destroyed) return;
            root.transform.parent?.children.Remove(root.transform);
            foreach (Transform t in root.transform.Walk().ToList())
            {
                GameObject g = t.gameObject;
                foreach (Behaviour b in g.components.OfType<Behaviour>())
                {
                    if (messages && b.live) Send(b, "OnDisable");
                    if (messages && b.awoken) Send(b, "OnDestroy");
                    b.live = false;
                    if (b is MonoBehaviour m) m.coroutines.Clear();
                }
                foreach (Component c in g.components) c.destroyed = true;
                g.destroyed = true;
                objects.Remove(g);
            }
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            Type type = c.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo m))
                messages[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null); }
            catch (Exception e) { Console.Error.WriteLine(e); }
        }

        // Instantiate: copies the hierarchy with every component and its fields; references inside the
        // original hierarchy point at the copy's counterparts. The copy wakes once it is whole.
        internal static T Copy<T>(T original, Action<GameObject> place = null) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                foreach (FieldInfo f in Fields(c.GetType()))
                    f.SetValue(c, Remap(f.GetValue(c), map));
            place?.Invoke(copy);
            if (!loading) Refresh(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeField = source.activeField };
            copy.transform.parent = parent;
            map[source] = copy;
            foreach (Component c in source.components)
            {
                Component d = c is Transform ? copy.transform : copy.Attach((Component)Activator.CreateInstance(c.GetType()));
                // Every field that is neither NonSerialized nor readonly is copied, private ones
                // included, unlike Unity's Instantiate, which copies only serialized fields.
                foreach (FieldInfo f in Fields(c.GetType())) f.SetValue(d, f.GetValue(c));
                map[c] = d;
            }
            foreach (Transform child in source.transform.children.ToList()) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            // A listener on an object inside the hierarchy calls the copy's counterpart.
            if (value is Delegate d && d.Target is Object target && map.TryGetValue(target, out Object copied))
                return Delegate.CreateDelegate(d.GetType(), copied, d.Method);
            // Serializable classes of the game's (Ugly.Call, UnityEvent) are copied by value.
            Type type = value?.GetType();
            // Core-library objects such as a List<T> are returned as they are, so the original and
            // the copy share one list, unlike Unity, which gives the copy its own.
            if (type == null || !type.IsClass || value is Delegate || !type.IsDefined(typeof(SerializableAttribute), false) || type.Assembly == typeof(object).Assembly)
                return value;
            object clone = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(clone, Remap(f.GetValue(value), map));
            return clone;
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly) yield return f;
        }
    }
}
