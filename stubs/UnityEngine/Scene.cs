// Stand-in for the Unity engine's player loop and scene files: the host loads a level, builds the
// scene's objects with their inspector fields filled, and steps the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Scene
    {
        private class PendingCall
        {
            public MonoBehaviour Target;
            public string MethodName;
            public float Time;
        }

        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly List<GameObject> s_destroyed = new List<GameObject>();
        private static readonly List<PendingCall> s_calls = new List<PendingCall>();

        /// <summary>The live objects of the scene, active or not.</summary>
        public static IEnumerable<GameObject> Objects => s_objects.ToArray();

        /// <summary>Loads a level: the scene is emptied and the game time starts again.</summary>
        public static void Load(string _levelName)
        {
            s_objects.Clear();
            s_destroyed.Clear();
            s_calls.Clear();
            Time.time = 0f;
            Application.loadedLevelName = _levelName;
            Application.IsQuit = false;
        }

        /// <summary>One frame: Start where it has not run, Update, due Invokes, then the destroyed objects leave.</summary>
        public static void Step(float _deltaTime = 1f / 60f)
        {
            Time.deltaTime = _deltaTime;
            Time.time += _deltaTime;

            Behaviour[] behaviours = s_objects.Where(obj => obj.activeInHierarchy)
                .SelectMany(obj => obj.GetComponents<Behaviour>()).ToArray();
            foreach (Behaviour behaviour in behaviours.Where(b => !b.m_isStarted))
            {
                behaviour.m_isStarted = true;
                Call(behaviour, "Start", null);
            }
            foreach (Behaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy))
            {
                Call(behaviour, "Update", null);
            }

            foreach (PendingCall call in s_calls.Where(c => c.Time <= Time.time).ToArray())
            {
                s_calls.Remove(call);
                if (s_objects.Contains(call.Target.gameObject))
                {
                    Call(call.Target, call.MethodName, null);
                }
            }

            foreach (GameObject obj in s_destroyed.ToArray())
            {
                remove(obj);
            }
            s_destroyed.Clear();
        }

        /// <summary>Runs frames for that many seconds of game time.</summary>
        public static void Run(float _seconds)
        {
            for (float end = Time.time + _seconds; Time.time < end;)
            {
                Step();
            }
        }

        /// <summary>
        /// Builds a scene object with the component T, as a scene file holds it: the preset wires what
        /// the scene sets by hand, then every unset public field of a script type, and of an array of
        /// them (_count entries), gets a new child object named after the field, recursively. Awake
        /// runs after all of that, children first.
        /// </summary>
        public static T Build<T>(string _name, int _count = 1, Transform _parent = null, Action<T> _preset = null) where T : Component
        {
            return (T)build(_name, _count, _parent, new[] { typeof(T) }, component => _preset?.Invoke((T)component));
        }

        internal static GameObject BuildPrefab(string _name, IEnumerable<Type> _types)
        {
            return build(_name, 1, null, _types.ToArray(), null).gameObject;
        }

        private static Component build(string _name, int _count, Transform _parent, Type[] _types, Action<Component> _preset)
        {
            GameObject obj = new GameObject(_name, false);
            obj.transform.SetParent(_parent);
            Component[] components = _types.Select(obj.AddComponent).ToArray();
            _preset?.Invoke(components[0]);
            foreach (Component component in components)
            {
                fill(component, _count);
            }
            obj.SetActive(true);
            return components[0];
        }

        private static void fill(Component _component, int _count)
        {
            foreach (FieldInfo field in _component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                if (!typeof(MonoBehaviour).IsAssignableFrom(type) || type.IsAbstract || field.GetValue(_component) != null)
                {
                    continue;
                }
                if (field.FieldType.IsArray)
                {
                    Array list = Array.CreateInstance(type, _count);
                    for (int i = 0; i < _count; ++i)
                    {
                        list.SetValue(build(field.Name + i, _count, _component.transform, new[] { type }, null), i);
                    }
                    field.SetValue(_component, list);
                }
                else
                {
                    field.SetValue(_component, build(field.Name, _count, _component.transform, new[] { type }, null));
                }
            }
        }

        internal static void Add(GameObject _obj)
        {
            s_objects.Add(_obj);
        }

        internal static void Destroy(GameObject _obj)
        {
            s_destroyed.Add(_obj);
        }

        internal static void Invoke(MonoBehaviour _target, string _methodName, float _delay)
        {
            s_calls.Add(new PendingCall { Target = _target, MethodName = _methodName, Time = Time.time + _delay });
        }

        /// <summary>Calls a method by name at any access level; a method without parameters ignores the value.</summary>
        internal static void Call(object _target, string _methodName, object _value)
        {
            for (Type type = _target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(_methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(_target, method.GetParameters().Length == 0 ? null : new[] { _value });
                    }
                    catch (TargetInvocationException exception)
                    {
                        ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                    }
                    return;
                }
            }
        }

        private static void remove(GameObject _obj)
        {
            foreach (Transform child in _obj.transform.Children)
            {
                remove(child.gameObject);
            }
            _obj.transform.SetParent(null);
            s_objects.Remove(_obj);
        }
    }
}
