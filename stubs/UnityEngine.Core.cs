/*
 * Stand-in for the Unity engine (not the engine itself): the object model, the message calls,
 * coroutines on a simulated clock, Destroy at the end of the frame with Unity's null for destroyed
 * objects, Instantiate as a clone with children and components, and scene loading. Nothing is
 * rendered. Host (Host.cs) plays Unity's part: it builds scenes and steps frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model on a simulated frame loop. GameObjects, their components and
    /// their Transform tree sit in the static Engine lists. Engine.Play wakes the objects the host
    /// built. Each Engine.Frame runs Start, then FixedUpdate and IBody steps, then Update,
    /// coroutines and LateUpdate, and ends by carrying out queued Destroy calls and any pending
    /// scene load. Destroyed objects compare equal to null, and Instantiate copies a whole tree,
    /// remapping serialized references into the copy.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            if (obj != null)
                Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // The root of any object given is kept here, but Unity acts only on root objects or
            // components on them, and otherwise warns and keeps nothing.
            if (go != null)
                go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);
        public static Object Instantiate(Object original) => Engine.Clone(original);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = (T)Engine.Clone(original);
            Transform t = clone as Transform ?? (clone as GameObject)?.transform ?? (clone as Component).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        /// <summary>
        /// Only components are collected, so asking for GameObject finds nothing here, unlike
        /// Unity.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type) =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => type.IsInstanceOfType(c) && c != null).Cast<Object>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true, keptOnLoad;
        internal long order;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            order = Engine.nextOrder++;
            Engine.objects.Add(this);
            // Every object gets a RectTransform here, where Unity gives objects outside UI a plain
            // Transform.
            transform = new RectTransform { gameObject = this, awake = true };
            components.Add(transform);
        }

        public bool activeSelf => activeSelf_;
        public bool activeInHierarchy => activeSelf_ && !destroyed &&
            (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf_ == value)
                return;
            bool was = activeInHierarchy;
            activeSelf_ = value;
            if (!was && activeInHierarchy)
                Engine.Wake(this);
            else if (was && !activeInHierarchy)
                Engine.Sleep(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (Engine.playing && activeInHierarchy)
                Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => transform.Descendants()
            .Where(t => t.gameObject.activeInHierarchy || t == transform)
            .SelectMany(t => t.gameObject.components).OfType<T>().ToArray();
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        /// <summary>
        /// Matches the name alone, while Unity also takes a slash-separated path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                if (awake && gameObject.activeInHierarchy)
                    Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Starts even on an inactive object and runs the first step at once, where Unity refuses
        /// and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        float resumeAt;
        int resumeFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            routines.Push(routine);
        }

        internal bool Alive => !done && owner != null && owner.gameObject.activeInHierarchy;

        internal void Resume()
        {
            if (Alive && Time.time >= resumeAt && Engine.frame >= resumeFrame)
                Step();
        }

        internal void Step()
        {
            while (routines.Count > 0)
            {
                IEnumerator top = routines.Peek();
                if (!top.MoveNext())
                {
                    routines.Pop();
                    continue;
                }
                switch (top.Current)
                {
                    case WaitForSeconds wait:
                        resumeAt = Time.time + wait.seconds;
                        resumeFrame = Engine.frame + 1;
                        return;
                    case IEnumerator nested:
                        routines.Push(nested);
                        continue;
                    // Any other yield, a Coroutine included, waits one frame here, while Unity
                    // waits for a yielded Coroutine to finish.
                    default:
                        resumeAt = 0;
                        resumeFrame = Engine.frame + 1;
                        return;
                }
            }
            done = true;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] private Vector3 m_LocalPosition;
        [SerializeField] private Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] private Vector3 m_LocalScale = Vector3.one;

        private Transform parentTransform;
        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parent is null ? this : parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        internal IEnumerable<Transform> Descendants() => new[] { this }.Concat(children.SelectMany(c => c.Descendants()));

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }

        public Vector3 lossyScale => parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set => localPosition = parent is null ? value : Vector3.Scale(Inverse(parent.lossyScale), Quaternion.Inverse(parent.rotation) * (value - parent.position));
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        static Vector3 Inverse(Vector3 s) => new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z);

        public void SetParent(Transform newParent) => SetParent(newParent, true);
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            parent?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                localScale = parent is null ? worldScale : Vector3.Scale(worldScale, Inverse(parent.lossyScale));
            }
            if (!wasActive && gameObject.activeInHierarchy)
                Engine.Wake(gameObject);
            else if (wasActive && !gameObject.activeInHierarchy)
                Engine.Sleep(gameObject);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Treated as the local position here, but Unity measures it from the anchors, so the two
        /// differ unless anchors and pivot line up.
        /// </summary>
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
    }

    /// <summary>The frame loop, message calls, cloning and destruction that the engine would do.</summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool playing;
        internal static long nextOrder;
        internal static int frame;
        internal static string pendingScene;
        static float fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            playing = false;
            frame = 0;
            fixedTime = 0;
            pendingScene = null;
            Time.time = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found is null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a message method the way Unity does: by name, public or not.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour) || c.destroyed)
                return;
            MethodInfo m = Find(c.GetType(), message);
            if (m is null)
                return;
            object result;
            try
            {
                result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // The exception propagates and ends the frame, whereas Unity logs an exception
                // from a message and goes on with other objects.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine)
                ((MonoBehaviour)c).StartCoroutine(routine);
        }

        internal static void SendToObject(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.components.ToList())
                if (go.activeInHierarchy)
                    Send(c, message, args);
        }

        internal static void Wake(Component c)
        {
            if (c.awake || c.destroyed)
                return;
            c.awake = true;
            Send(c, "Awake");
            if (!(c is Behaviour b) || b.enabled)
                Send(c, "OnEnable");
        }

        internal static void Wake(GameObject go)
        {
            if (!playing)
                return;
            foreach (Transform t in go.transform.Descendants().ToList())
                if (t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components.ToList())
                        if (!c.awake)
                            Wake(c);
                        else if (!(c is Behaviour b) || b.enabled)
                            Send(c, "OnEnable");
        }

        internal static void Sleep(GameObject go)
        {
            foreach (Transform t in go.transform.Descendants().ToList())
                foreach (Component c in t.gameObject.components.ToList())
                    if (c.awake && (!(c is Behaviour b) || b.enabled))
                        Send(c, "OnDisable");
        }

        /// <summary>Takes an object out of the scene: a prefab asset, cloned by Instantiate.</summary>
        internal static GameObject Asset(GameObject go)
        {
            foreach (Transform t in go.transform.Descendants())
                objects.Remove(t.gameObject);
            return go;
        }

        /// <summary>Wakes every object the host built, in the order it made them.</summary>
        internal static void Play()
        {
            playing = true;
            foreach (GameObject go in objects.OrderBy(g => g.order).ToList())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToList())
                        Wake(c);
        }

        static IEnumerable<Behaviour> Running() =>
            objects.OrderBy(g => g.order).Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .OfType<Behaviour>().Where(b => b.enabled && b.awake && !b.destroyed).ToList();

        internal static void Frame(float dt)
        {
            frame++;
            foreach (Behaviour b in Running())
                if (!b.started && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }

            Time.deltaTime = Time.fixedDeltaTime;
            fixedTime += dt * Time.timeScale;
            while (fixedTime >= Time.fixedDeltaTime)
            {
                fixedTime -= Time.fixedDeltaTime;
                foreach (Behaviour b in Running())
                    if (b.started)
                        Send(b, "FixedUpdate");
                foreach (GameObject go in objects.Where(g => g.activeInHierarchy).ToList())
                    foreach (Component c in go.components)
                        (c as IBody)?.Step(Time.fixedDeltaTime);
            }

            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Behaviour b in Running())
                if (b.started)
                    Send(b, "Update");
            foreach (Coroutine c in coroutines.ToList())
                c.Resume();
            coroutines.RemoveAll(c => !c.Alive);
            foreach (Behaviour b in Running())
                if (b.started)
                    Send(b, "LateUpdate");
            EndOfFrame();
        }

        internal static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                List<Object> queue = destroyQueue.ToList();
                destroyQueue.Clear();
                foreach (Object o in queue)
                    DestroyNow(o);
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject go in objects.Where(g => g.transform.parent is null && !g.keptOnLoad).ToList())
                    DestroyNow(go);
                Host.Load(scene);
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed)
                return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                    DestroyNow(child.gameObject);
                // Only OnDestroy is sent, while Unity first sends OnDisable to active, enabled
                // behaviours being destroyed.
                foreach (Component c in go.components.ToList())
                    if (c.awake)
                        Send(c, "OnDestroy");
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                foreach (Component c in go.components)
                    c.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                if (c.awake)
                    Send(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
                o.destroyed = true;
        }

        /// <summary>Clones an object with its children and components; references inside the clone
        /// are pointed at the clone's own parts, as Unity does.</summary>
        internal static Object Clone(Object original)
        {
            // Null, or anything that is neither GameObject nor Component, comes back as the same
            // reference, but Unity throws for null and makes a new copy of other objects such as a
            // ScriptableObject.
            if (!(original is GameObject) && !(original is Component))
                return original;
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            foreach (var pair in map.Where(p => p.Key is Component).ToList())
                CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            if (playing && copy.activeInHierarchy)
                Wake(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.activeSelf_ = source.activeSelf_;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[c] = clone;
            }
            CopyFields(source.transform, copy.transform, map);
            copy.transform.SetParent(parent, false);
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o when map.TryGetValue(o, out Object mapped):
                    return mapped;
                case Array array:
                    Array copy = (Array)array.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        copy.SetValue(Remap(copy.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType:
                    IList newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                        newList.Add(Remap(item, map));
                    return newList;
                default:
                    return value;
            }
        }
    }

    internal interface IBody
    {
        void Step(float dt);
    }
}
