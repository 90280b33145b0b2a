// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Transform, RectTransform, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objName = "";

        public virtual string name { get { return objName; } set { objName = value; } }

        static bool Dead(Object o) { return (object)o == null || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !Dead(o); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { if (obj) Host.pendingDestroy.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            if (go.transform.parentT != null)
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
            else go.dontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Host.Clone(original, parent); }

        public static Object Instantiate(Object original) { return Host.Clone(original, null); }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true, isPrefabRoot, dontDestroy;
        readonly Transform tr;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool sceneRoot)
        {
            this.name = name;
            // Every object gets a RectTransform here, even outside UI; Unity gives a plain
            // Transform unless a RectTransform is added.
            tr = new RectTransform();
            Attach(tr);
            if (sceneRoot) Host.roots.Add(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Host.behaviours.Add(mb);
        }

        public Transform transform { get { return tr; } }
        public bool activeSelf { get { return activeFlag; } }
        public bool activeInHierarchy { get { return !destroyed && activeFlag && (tr.parentT == null || tr.parentT.go.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeFlag == value || destroyed) return;
            Host.Change(this, () => activeFlag = value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (c is MonoBehaviour mb && Host.Live(this)) Host.Activate(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (var child in tr.children)
            {
                found = child.go.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// The name is matched whole at any depth here; Unity's GameObject.Find treats a name
        /// containing '/' as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var root in Host.roots.ToArray())
            {
                var found = FindActive(root.transform, name);
                if (found != null) return found.go;
            }
            return null;
        }

        static Transform FindActive(Transform t, string name)
        {
            if (!t.go.activeInHierarchy) return null;
            if (t.name == name) return t;
            foreach (var c in t.children)
            {
                var f = FindActive(c, name);
                if (f != null) return f;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return parentT; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        /// <summary>
        /// worldPositionStays is ignored here and localScale is left as it is; Unity, when it is
        /// true, changes the local position, rotation and scale so that the world ones stay the
        /// same.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parentT == parent) return;
            Host.Change(go, () =>
            {
                if (parentT != null) parentT.children.Remove(this); else Host.roots.Remove(go);
                parentT = parent;
                if (parent != null) parent.children.Add(this); else Host.roots.Add(go);
            });
        }

        public Transform GetChild(int index) { return children[index]; }

        public Transform Find(string n) { return FindPath(this, n.Split('/'), 0); }

        static Transform FindPath(Transform t, string[] segs, int i)
        {
            if (i == segs.Length) return t;
            foreach (var c in t.children)
            {
                if (c.name != segs[i]) continue;
                var f = FindPath(c, segs, i + 1);
                if (f != null) return f;
            }
            return null;
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        /// <summary>
        /// Built from sizeDelta alone and centred on the origin; Unity's rect also depends on the
        /// anchors, the parent's size and the pivot.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && Host.Live(go) && mb.awoken) Host.SetEnabledState(mb, value);
            }
        }

        public bool isActiveAndEnabled { get { return enabledFlag && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledCalled;

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }

        public void StopAllCoroutines() { Host.StopCoroutines(this); }

        /// <summary>
        /// Writes straight to the console here; Unity's print goes through Debug.Log.
        /// </summary>
        public static void print(object message) { Console.WriteLine("[Log] " + message); }
    }
}
