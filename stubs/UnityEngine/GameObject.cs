// Stand-in for the Unity engine's objects, components and transforms (the engine itself cannot be
// had here). Only the members that the game calls, run the way the engine runs them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Builds a scene object from a prefab that Resources.Load gave.</summary>
        public static Object Instantiate(Object _original)
        {
            // Only a Prefab can be instantiated here; any other Object fails the cast, whereas
            // Unity clones any Object.
            return ((Prefab)_original).Create();
        }

        /// <summary>Takes the object and its children out of the scene at the end of the frame.</summary>
        public static void Destroy(Object _obj)
        {
            // Only GameObjects can be destroyed here; a component fails the cast, unlike Unity,
            // which destroys components too.
            Scene.Destroy((GameObject)_obj);
        }
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> m_components = new List<Component>();
        private bool m_activeSelf;

        public GameObject(string _name = "New Game Object") : this(_name, true)
        {
        }

        internal GameObject(string _name, bool _isActive)
        {
            name = _name;
            m_activeSelf = _isActive;
            transform = new Transform();
            transform.gameObject = this;
            m_components.Add(transform);
            Scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy => m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string _name)
        {
            // Names are matched whole, unlike Unity, which walks the hierarchy when the name
            // contains '/'.
            return Scene.Objects.FirstOrDefault(obj => obj.name == _name && obj.activeInHierarchy);
        }

        public void SetActive(bool _value)
        {
            bool wasActive = activeInHierarchy;
            m_activeSelf = _value;
            // Deactivating runs no OnDisable in this stub, unlike Unity, which calls it on the
            // behaviours that become inactive.
            if (!wasActive && activeInHierarchy)
            {
                activate();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type _type)
        {
            foreach (RequireComponent require in _type.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(require.m_type) == null)
                {
                    AddComponent(require.m_type);
                }
            }
            Component component = (Component)Activator.CreateInstance(_type);
            component.gameObject = this;
            m_components.Add(component);
            if (activeInHierarchy && component is Behaviour behaviour)
            {
                behaviour.Enable();
            }
            return component;
        }

        internal void RemoveComponent(Component _component)
        {
            m_components.Remove(_component);
        }

        public T GetComponent<T>() where T : class
        {
            return (T)(object)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type _type)
        {
            return m_components.FirstOrDefault(_type.IsInstanceOfType);
        }

        public T[] GetComponents<T>() where T : class
        {
            return m_components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>The components on this object and its active children, depth first.</summary>
        public T[] GetComponentsInChildren<T>() where T : class
        {
            List<T> result = new List<T>();
            if (activeInHierarchy)
            {
                result.AddRange(m_components.OfType<T>());
                foreach (Transform child in transform.Children)
                {
                    result.AddRange(child.gameObject.GetComponentsInChildren<T>());
                }
            }
            return result.ToArray();
        }

        /// <summary>Calls the named method, at any access level, on every component of the object.</summary>
        public void SendMessage(string _methodName, object _value = null)
        {
            foreach (Component component in GetComponents<Component>())
            {
                Scene.Call(component, _methodName, _value);
            }
        }

        /// <summary>Awake (once) and OnEnable run on the children first, so a parent finds them ready.</summary>
        private void activate()
        {
            foreach (Transform child in transform.Children)
            {
                if (child.gameObject.m_activeSelf)
                {
                    child.gameObject.activate();
                }
            }
            foreach (Behaviour behaviour in GetComponents<Behaviour>())
            {
                behaviour.Enable();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => GetComponent<Renderer>();

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool m_isAwake;
        internal bool m_isStarted;

        internal void Enable()
        {
            if (!m_isAwake)
            {
                m_isAwake = true;
                Scene.Call(this, "Awake", null);
            }
            Scene.Call(this, "OnEnable", null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method after that many seconds of game time.</summary>
        public void Invoke(string _methodName, float _time)
        {
            Scene.Invoke(this, _methodName, _time);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_type;

        public RequireComponent(Type _type)
        {
            m_type = _type;
        }
    }

    public sealed class Transform : Component
    {
        private readonly List<Transform> m_children = new List<Transform>();
        private Transform m_parent;

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.Euler(Vector3.zero);
        public Vector3 localScale = Vector3.one;

        internal IEnumerable<Transform> Children => m_children.ToArray();

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                // Only the world position is kept; local rotation and scale stay as they were,
                // while Unity keeps world rotation and scale as well.
                Vector3 world = position;
                SetParent(value);
                position = world;
            }
        }

        /// <summary>The world position, through the parent chain.</summary>
        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.transformPoint(localPosition); }
            set { localPosition = m_parent == null ? value : m_parent.inverseTransformPoint(value); }
        }

        internal void SetParent(Transform _parent)
        {
            // Changes the parent without keeping the world position, unlike Unity's SetParent,
            // which keeps it by default.
            m_parent?.m_children.Remove(this);
            m_parent = _parent;
            m_parent?.m_children.Add(this);
        }

        private Vector3 transformPoint(Vector3 _local)
        {
            Vector3 scaled = new Vector3(_local.x * localScale.x, _local.y * localScale.y, _local.z * localScale.z);
            return position + localRotation * scaled;
        }

        private Vector3 inverseTransformPoint(Vector3 _world)
        {
            Vector3 rotated = Quaternion.Inverse(localRotation) * (_world - position);
            return new Vector3(divide(rotated.x, localScale.x), divide(rotated.y, localScale.y), divide(rotated.z, localScale.z));
        }

        private static float divide(float _value, float _scale)
        {
            return _scale == 0f ? 0f : _value / _scale;
        }
    }
}
