// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// MonoBehaviour, Camera and Collider. Unity cannot run here; PlayerLoop calls these objects the way
// the engine would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.m_destroyed;
            bool bNull = (object)b == null || b.m_destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            PlayerLoop.s_destroy.Add((GameObject)obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)PlayerLoop.Instantiate((GameObject)(Object)original);
        }

        public static Object FindObjectOfType(Type type)
        {
            return PlayerLoop.s_objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.m_components).FirstOrDefault(type.IsInstanceOfType);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).m_keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_active = true;
        internal bool m_keep;
        internal bool m_hidden;
        internal string m_prefab;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.s_objects.Add(this);
        }

        // A prefab loaded by Resources: a template outside the scene.
        internal GameObject(string name, string prefab)
        {
            this.name = name;
            m_prefab = prefab;
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_active; }
        }

        public bool activeInHierarchy
        {
            get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            m_active = value;
            PlayerLoop.Sync();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.m_gameObject = this;
            m_components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return m_components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return m_components.FirstOrDefault(type.IsInstanceOfType);
        }

        public static GameObject Find(string name)
        {
            return PlayerLoop.s_objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in m_components.OfType<MonoBehaviour>().ToArray())
            {
                PlayerLoop.Call(behaviour, methodName);
            }
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private Transform m_parent;
        private readonly List<Transform> m_children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_children[index];
        }

        public void SetParent(Transform parent)
        {
            if ((object)m_parent != null)
            {
                m_parent.m_children.Remove(this);
            }
            m_parent = parent;
            if ((object)parent != null)
            {
                parent.m_children.Add(this);
            }
            PlayerLoop.Sync();
        }

        // Turns about z and scales only: the game is flat.
        public Vector3 TransformPoint(Vector3 point)
        {
            double a = localEulerAngles.z * Math.PI / 180;
            float x = point.x * localScale.x;
            float y = point.y * localScale.y;
            Vector3 local = localPosition + new Vector3((float)(x * Math.Cos(a) - y * Math.Sin(a)), (float)(x * Math.Sin(a) + y * Math.Cos(a)), point.z * localScale.z);
            return m_parent == null ? local : m_parent.TransformPoint(local);
        }

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool m_awake;
        internal bool m_enabled;
        internal bool m_started;

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.s_invokes.Add(new PlayerLoop.Invocation { m_target = this, m_method = methodName, m_due = Time.time + time, m_repeat = -1 });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.s_invokes.Add(new PlayerLoop.Invocation { m_target = this, m_method = methodName, m_due = Time.time + time, m_repeat = repeatRate });
        }
    }

    public class Collider : Component
    {
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get { return (Camera)FindObjectOfType(typeof(Camera)); }
        }

        // A flat screen: a point's place relative to the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position - transform.position;
        }
    }
}
