// Stand-in for the Unity engine: objects, GameObjects, components and their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;
        string m_Name = "";

        public virtual string name { get => m_Name; set => m_Name = value; }
        public int GetInstanceID() => id;
        /// <summary>
        /// Gives the short type name, as "Player (GameObject)"; Unity writes the
        /// namespace-qualified one, as "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";
        public override int GetHashCode() => id;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public static T Instantiate<T>(T original) where T : Object => (T)Clone.Instantiate(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone.Instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone.Instantiate(original, parent, worldPositionStays);
        /// <summary>
        /// The rotation argument is ignored here, in this overload and the next; Unity applies it
        /// to the copy's transform.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = (T)Clone.Instantiate(original, null, false);
            Clone.GameObjectOf(copy).transform.position = position;
            return copy;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var copy = (T)Clone.Instantiate(original, parent, false);
            Clone.GameObjectOf(copy).transform.position = position;
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (IsNull(obj)) return;
            if (t > 0) Host.DestroyAt(obj, Time.time + t); else Host.DestroyAtEndOfFrame(obj);
        }
        public static void DestroyImmediate(Object obj) => Host.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            var go = Clone.GameObjectOf(target);
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        /// <summary>
        /// Only components are searched, so asking for GameObject gives an empty array here, while
        /// Unity returns the active GameObjects.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Host.SceneObjects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToList();
            var array = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
            return (Object[])array;
        }
        public static T[] FindObjectsOfType<T>() where T : Object => (T[])FindObjectsOfType(typeof(T));
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool template;      // a loaded prefab: not in the scene, no lifecycle
        internal bool keep;          // DontDestroyOnLoad
        bool m_Active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asTemplate)
        {
            this.name = name;
            template = asTemplate;
            // Every GameObject gets a RectTransform as its transform here, while a GameObject made
            // with new in Unity gets a plain Transform.
            components.Add(new RectTransform { gameObjectRef = this });
            if (!template) Host.Register(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => !template && !destroyed && m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            var before = Lifecycle.Snapshot(this);
            m_Active = value;
            Lifecycle.Transition(before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectRef = this;
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour mb) Lifecycle.Activate(mb);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            transform.Walk().Where(t => includeInactive || t.gameObject.activeInHierarchy || (template && t.gameObject.m_Active))
                .SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();
        /// <summary>
        /// The object and its parents are searched even when inactive, while Unity's overload
        /// without includeInactive returns only components on active GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        /// <summary>Finds an active scene object by name or by a path of names ("A/B/C").</summary>
        public static GameObject Find(string path)
        {
            var parts = path.Trim('/').Split('/');
            foreach (var go in Host.SceneObjects.ToList())
            {
                if (!go.activeInHierarchy || go.name != parts[^1]) continue;
                var t = go.transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parent;
                    ok = t != null && t.name == parts[i];
                }
                if (ok && (!path.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectRef;
        public GameObject gameObject => gameObjectRef;
        public Transform transform => gameObjectRef.transform;
        public override string name { get => gameObjectRef.name; set => gameObjectRef.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.tag == t;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
                {
                    if (value) Lifecycle.Activate(mb); else Lifecycle.Call(mb, "OnDisable");
                }
            }
        }
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Host.StartCoroutine(this, routine);
        }
        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Lifecycle.Find(GetType(), methodName).Invoke(this, null));
        public void StopCoroutine(Coroutine routine) => Host.StopCoroutine(routine);
        public void StopCoroutine(IEnumerator routine) => Host.StopCoroutine(this, routine);
        public void StopAllCoroutines() => Host.StopCoroutines(this);

        public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(InvokeLater(methodName, time, repeatRate));
        public void CancelInvoke() => Host.StopCoroutines(this, invokesOnly: true);
        IEnumerator InvokeLater(string methodName, float time, float repeat)
        {
            yield return new WaitForSeconds(time);
            do
            {
                Lifecycle.Call(this, methodName);
                if (repeat >= 0) yield return new WaitForSeconds(repeat);
            } while (repeat >= 0);
        }

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>Unity's messages (Awake, OnEnable, ...), found by name as the engine does.</summary>
    internal static class Lifecycle
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The message method of that name (private ones and base classes' too), cached per type.</summary>
        internal static MethodInfo Find(Type type, string name, params Type[] parameters)
        {
            if (cache.TryGetValue((type, name, parameters.Length), out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
            return cache[(type, name, parameters.Length)] = m;
        }

        internal static void Call(MonoBehaviour mb, string name, params object[] args)
        {
            var m = Find(mb.GetType(), name, args.Select(a => a.GetType()).ToArray());
            if (m == null) return;
            try
            {
                var result = m.Invoke(mb, args.Length == 0 ? null : args);
                // Any message that returns IEnumerator runs as a coroutine here, Awake included,
                // which Unity does not run as a coroutine.
                if (result is IEnumerator e && mb.gameObject.activeInHierarchy) Host.StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static List<(GameObject, bool)> Snapshot(GameObject root) =>
            root.transform.Walk().Select(t => (t.gameObject, t.gameObject.activeInHierarchy)).ToList();

        /// <summary>Runs Awake/OnEnable or OnDisable for the objects whose activeInHierarchy changed.</summary>
        internal static void Transition(List<(GameObject go, bool was)> before)
        {
            foreach (var (go, was) in before)
            {
                bool now = go.activeInHierarchy;
                if (was == now) continue;
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (now) Activate(mb);
                    else
                    {
                        Host.StopCoroutines(mb);
                        if (mb.enabled) Call(mb, "OnDisable");
                    }
                }
            }
        }
    }
}
