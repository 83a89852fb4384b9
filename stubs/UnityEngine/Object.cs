// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform, MonoBehaviour):
// the members this project calls, with Unity's life cycle run by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        internal Object copy() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => Engine.instantiate(original);
        public static void Destroy(Object o) => Engine.destroy(o);
        public static void DestroyImmediate(Object o) => Engine.destroy(o);
        public static void DontDestroyOnLoad(Object o)
        {
            Transform t = (o as GameObject ?? ((Component)o).gameObject).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keep = true;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var c in Engine.all.ToArray())
                if (c is T t && c.gameObject.activeInHierarchy) return t;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool selfActive = true, inScene, keep;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject", Transform parent = null) : this(name, parent?.gameObject.inScene ?? true)
        {
            if (parent != null) transform.SetParent(parent);
        }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            if (inScene) Engine.gameObjects.Add(this);
        }

        public bool activeSelf => selfActive;
        public bool activeInHierarchy => selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == selfActive) return;
            var before = subtree().SelectMany(g => g.components).Where(c => c.gameObject.activeInHierarchy).ToList();
            selfActive = value;
            if (!inScene) return;
            foreach (var c in subtree().SelectMany(g => g.components).ToList())
            {
                bool was = before.Contains(c), now = c.gameObject.activeInHierarchy;
                if (now && !was) Engine.enable(c);
                else if (was && !now && c is Behaviour b && b.enabled) Engine.send(c, "OnDisable");
            }
        }

        internal IEnumerable<GameObject> subtree()
        {
            yield return this;
            foreach (Transform t in transform.children.ToArray())
                foreach (var g in t.gameObject.subtree()) yield return g;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            foreach (var f in type.GetFields().Where(f => !f.IsStatic && f.GetValue(c) == null))
            {
                var ft = f.FieldType;
                if (ft == typeof(string)) f.SetValue(c, "");
                else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                else if (typeof(Events.UnityEventBase).IsAssignableFrom(ft) || ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(c, Activator.CreateInstance(ft));
            }
            components.Add(c);
            if (inScene) Engine.register(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform t in transform.children)
            {
                var found = t.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }
        public void SendMessage(string method, object value)
        {
            foreach (var c in components.ToArray()) Engine.send(c, method, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }
        public Transform parent { get => _parent; set => SetParent(value); }
        public void SetParent(Transform p)
        {
            var world = position;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            position = world;
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Translate(Vector3 translation) => position += translation;
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy) Engine.send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        internal bool awoken, started;
    }

    public class Coroutine { internal IEnumerator routine; internal MonoBehaviour owner; internal object wait; internal int frame; internal float until; }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.startCoroutine(this, routine);
        public static void print(object message) => Debug.Log(message);
    }
}
