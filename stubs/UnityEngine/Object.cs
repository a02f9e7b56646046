// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour):
// written from the game's callers, not from Unity's source. Objects live in EngineDriver's world, which
// calls the scripts' lifecycle methods the way the Unity player does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Objects live in EngineDriver's world: constructing a GameObject registers it there, Destroy
    /// hands the object to the driver, and AddComponent on an active object has the driver run the
    /// new component's Awake and OnEnable at once; equality and the bool conversion treat a
    /// destroyed object as null, as Unity does.
    /// </summary>
    public class Object
    {
        static int nextId;
        internal readonly int instanceId = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.IsDestroyed;
        internal virtual bool IsDestroyed => destroyed;

        public static implicit operator bool(Object exists) => !IsNull(exists);

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => instanceId;
        /// <summary>
        /// Gives the short type name, as in "Player (GameObject)", where Unity prints the
        /// namespace-qualified name, "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object obj) => EngineDriver.Destroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.Root.gameObject.dontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original) => Cloner.Clone(original, null, null);

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Cloner.Clone(original, position, rotation);

        public static Object FindObjectOfType(Type type) =>
            EngineDriver.SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c));

        internal virtual Object CloneAsset() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool isAsset;
        internal bool dontDestroyOnLoad;
        string tagField = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            var t = new Transform { go = this };
            components.Add(t);
            if (!asset) EngineDriver.Register(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public string tag { get => tagField; set => tagField = value; }
        public bool activeSelf => activeSelfField;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfField) return false;
                Transform p = transform.parentField;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (activeSelfField == value || destroyed) return;
            bool wasActive = activeInHierarchy;
            if (!value && wasActive && !isAsset) EngineDriver.Deactivated(this);
            activeSelfField = value;
            if (value && activeInHierarchy && !isAsset) EngineDriver.Activated(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type) == null) AddComponent(req.m_Type);
            if (type == typeof(Transform)) return transform;
            if (type == typeof(RectTransform)) return transform as RectTransform ?? RectTransform.Replace(this);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            SerializedDefaults(c);
            components.Add(c);
            c.OnAdded();
            if (!isAsset && activeInHierarchy) EngineDriver.AwakeAndEnable(new[] { c });
            return c;
        }

        // As Unity's serializer does for a script's fields: null strings, lists, arrays, curves and
        // serializable classes of the game's own scripts start empty, not null.
        static void SerializedDefaults(Component c)
        {
            for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    if (f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null) continue;
                    if (ft == typeof(string)) f.SetValue(c, "");
                    else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) || ft == typeof(AnimationCurve)
                             || ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                        f.SetValue(c, Activator.CreateInstance(ft));
                }
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy && !isAsset) return default;
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        /// <summary>
        /// A tag that is not defined just compares unequal here, where Unity reports an error for
        /// it.
        /// </summary>
        public bool CompareTag(string tag) => tagField == tag;

        /// <summary>
        /// Matches the whole name only; Unity also reads a name containing '/' as a path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) =>
            EngineDriver.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (var child in transform.children.ToList())
                foreach (var g in child.gameObject.SelfAndDescendants()) yield return g;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        internal override bool IsDestroyed => destroyed || go == null || go.destroyed;

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => go.CompareTag(tag);

        internal virtual void OnAdded() { }
        internal virtual void AfterClone() { }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (go == null || go.isAsset || !go.activeInHierarchy || !(this is MonoBehaviour mb) || !mb.awoken) return;
                EngineDriver.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal float resumeTime;
        internal int yieldedFrame;
        internal bool finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => EngineDriver.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineDriver.FindMethod(GetType(), methodName);
            // A method that is not found throws here; Unity instead logs that the coroutine
            // couldn't be started.
            if (m == null) throw new MissingMethodException(GetType().Name, methodName);
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            return StartCoroutine((IEnumerator)m.Invoke(this, args));
        }

        public void StopCoroutine(IEnumerator routine) => EngineDriver.StopCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);
    }
}
