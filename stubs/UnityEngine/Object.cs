// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only what the game's scripts call. Positions are world positions; a parent does
// not carry its children. The host's hooks are in EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Destruction happens at once and only a GameObject is destroyed; a component passed here
        /// is left in place, unlike Unity, which removes components and waits for the end of the
        /// frame. A destroyed object here still compares unequal to null, while Unity's == reports
        /// it as null.
        /// </summary>
        public static void Destroy(Object _obj)
        {
            GameObject go = _obj as GameObject;
            if (go != null)
            {
                go.destroyTree();
            }
        }

        /// <summary>
        /// Only a GameObject can be copied here, whereas Unity also takes a component, copies its
        /// whole GameObject and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T _original) where T : Object
        {
            Dictionary<object, object> copies = new Dictionary<object, object>();
            GameObject copy = GameObject.cloneTree(_original as GameObject, copies);
            copy.name = _original.name + "(Clone)";
            // References to objects of the tree are pointed at their copies, as Unity does.
            foreach (object o in copies.Values)
            {
                (o as Component)?.pointAtCopies(copies);
            }
            return copy as T;
        }

        public static T Instantiate<T>(T _original, Transform _parent) where T : Object
        {
            T copy = Instantiate(_original);
            (copy as GameObject).transform.SetParent(_parent);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> s_World = new List<GameObject>();

        internal List<Component> m_Components = new List<Component>();
        internal bool m_Destroyed;
        private bool m_Active = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string _name)
        {
            name = _name;
            addComponent(new Transform());
            s_World.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)m_Components[0]; } }
        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get { return m_Active && !m_Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes; no OnEnable or OnDisable is called on scripts, unlike Unity.
        /// </summary>
        public void SetActive(bool _value)
        {
            m_Active = _value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)addComponent(new T());
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in m_Components)
            {
                if (c is T)
                {
                    found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }

        // Calls the named method on every script of this object that has it.
        public void SendMessage(string _methodName, object _value)
        {
            // A message no script takes is skipped silently, where Unity by default logs an error.
            foreach (Component c in m_Components.ToArray())
            {
                MethodInfo method = c.GetType().GetMethod(_methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(c, method.GetParameters().Length == 0 ? null : new object[] { _value });
                }
            }
        }

        // The first active object of that name in the world, or null.
        public static GameObject Find(string _name)
        {
            return s_World.Find(go => go.name == _name && go.activeInHierarchy);
        }

        internal Component addComponent(Component _component)
        {
            _component.m_GameObject = this;
            m_Components.Add(_component);
            return _component;
        }

        internal void destroyTree()
        {
            foreach (Transform child in transform.m_Children.ToArray())
            {
                child.gameObject.destroyTree();
            }
            transform.SetParent(null);
            m_Destroyed = true;
            s_World.Remove(this);
        }

        // Copies the tree with its components and their field values.
        internal static GameObject cloneTree(GameObject _original, Dictionary<object, object> _copies)
        {
            GameObject copy = new GameObject(_original.name);
            _copies[_original] = copy;
            copy.tag = _original.tag;
            copy.layer = _original.layer;
            copy.m_Active = _original.m_Active;
            Transform from = _original.transform;
            copy.transform.position = from.position;
            copy.transform.localScale = from.localScale;
            copy.transform.rotation = from.rotation;
            _copies[from] = copy.transform;
            foreach (Component c in _original.m_Components)
            {
                if (!(c is Transform))
                {
                    _copies[c] = copy.addComponent(c.copy());
                }
            }
            foreach (Transform child in from.m_Children)
            {
                cloneTree(child.gameObject, _copies).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        internal virtual Component copy()
        {
            return (Component)MemberwiseClone();
        }

        internal void pointAtCopies(Dictionary<object, object> _copies)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(this);
                    if (value != null && _copies.ContainsKey(value))
                    {
                        f.SetValue(this, _copies[value]);
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        public static void print(object _message)
        {
            Debug.Log(_message);
        }

        internal override Component copy()
        {
            MonoBehaviour c = (MonoBehaviour)base.copy();
            c.m_Started = false;
            return c;
        }

        // Calls one of Unity's message methods (Start, Update, ...) if the script has it.
        internal void call(string _methodName)
        {
            MethodInfo method = GetType().GetMethod(_methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(this, null);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> m_Children = new List<Transform>();

        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation;
        internal Transform parent { get; private set; }

        /// <summary>
        /// Reads and writes the world rotation, unlike Unity, where localRotation is relative to
        /// the parent's rotation.
        /// </summary>
        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public void SetParent(Transform _parent)
        {
            if (parent != null)
            {
                parent.m_Children.Remove(this);
            }
            parent = _parent;
            if (parent != null)
            {
                parent.m_Children.Add(this);
            }
        }

        // A direct child of that name, active or not, or null.
        public Transform Find(string _name)
        {
            return m_Children.Find(c => c.gameObject.name == _name);
        }

        public IEnumerator GetEnumerator()
        {
            return m_Children.ToArray().GetEnumerator();
        }
    }
}
