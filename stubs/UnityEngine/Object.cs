// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    /// <summary>
    /// The type given is dropped, and AddComponent in this stub adds no required components, unlike
    /// Unity, which adds them along with the component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class Object
    {
        static int s_nextId = 1;
        readonly int m_id = s_nextId++;
        internal bool m_destroyed;
        public string name = "";
        public HideFlags hideFlags;

        public int GetInstanceID() { return m_id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : (o == null && IsNull(this)); }
        public override int GetHashCode() { return m_id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object o) { Destroy(o, 0f); }
        public static void Destroy(Object o, float t) { if (!IsNull(o)) Engine.ScheduleDestroy(o, t); }
        public static void DestroyImmediate(Object o) { if (!IsNull(o)) Engine.DestroyNow(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            // The root of the hierarchy is marked, so calling this on a child keeps the whole
            // tree, while Unity acts only on root objects and warns for others.
            if (go != null) go.transform.root.gameObject.m_keepOnLoad = true;
        }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }

        public static Object[] FindObjectsOfType(Type type) { return Engine.FindObjectsOfType(type).ToArray(); }
        public static Object FindObjectOfType(Type type) { return Engine.FindObjectsOfType(type).FirstOrDefault(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_isTemplate;
        internal bool m_keepOnLoad;
        internal bool m_active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool template)
        {
            this.name = name;
            m_isTemplate = template;
            AddComponent(typeof(Transform));
            if (!template) Engine.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)m_components[0]; } }
        public bool active
        {
            get { return m_active; }
            set { if (m_active != value) { m_active = value; Engine.ActiveChanged(this); } }
        }
        public bool activeSelf { get { return m_active; } }
        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.m_children.ToArray()) child.gameObject.SetActiveRecursively(state);
        }
        public bool CompareTag(string t) { return tag == t; }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.m_gameObject = this;
            // The name is copied once, so a later rename of either is not shared, unlike Unity,
            // where a component's name is always its game object's name.
            c.name = name;
            m_components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            Type t = Engine.FindType(type);
            return t == null ? null : GetComponent(t);
        }
        public Component[] GetComponents(Type type) { return m_components.Where(c => !c.m_destroyed && type.IsInstanceOfType(c)).ToArray(); }
        public T[] GetComponents<T>() where T : Component { return m_components.OfType<T>().Where(c => !c.m_destroyed).ToArray(); }
        public Component GetComponentInChildren(Type type)
        {
            if (!m_active) return null;
            Component c = GetComponent(type);
            if (c != null) return c;
            foreach (Transform child in transform.m_children)
            {
                c = child.gameObject.GetComponentInChildren(type);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
        /// <summary>
        /// Inactive objects and their children are searched too, unlike Unity, whose
        /// GetComponentsInChildren skips them unless told to include inactive ones.
        /// </summary>
        public Component[] GetComponentsInChildren(Type type)
        {
            var list = new List<Component>(GetComponents(type));
            foreach (Transform child in transform.m_children) list.AddRange(child.gameObject.GetComponentsInChildren(type));
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_components.ToArray())
                if (c is MonoBehaviour && !c.m_destroyed) received |= Engine.Invoke(c, method, value, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }
        public void BroadcastMessage(string method) { BroadcastMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string method, object value) { BroadcastMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string method, SendMessageOptions options) { BroadcastMessage(method, null, options); }
        public void BroadcastMessage(string method, object value, SendMessageOptions options)
        {
            if (!m_active) return;
            // Each level is sent with DontRequireReceiver and the options only pass to children,
            // so no error is logged when nothing receives, unlike Unity with RequireReceiver.
            SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in transform.m_children.ToArray()) child.gameObject.BroadcastMessage(method, value, options);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.Trim('/').Split('/');
                foreach (GameObject root in Engine.Live().Where(g => g.transform.parent == null && g.name == parts[0]))
                {
                    Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (parts.Length == 1) return root;
                    if (t != null) return t.gameObject;
                }
                return null;
            }
            return Engine.Live().FirstOrDefault(g => g.m_active && g.name == name);
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        /// <summary>
        /// A tag that is not defined gives null here, and an empty array in the next method, unlike
        /// Unity, which throws for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.m_active && g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.m_active && g.tag == tag).ToArray(); }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>();
            // Cylinder and Plane get a BoxCollider in this stub, while Unity gives a cylinder a
            // CapsuleCollider and a plane a MeshCollider.
            if (type == PrimitiveType.Sphere) go.AddComponent<SphereCollider>();
            else if (type == PrimitiveType.Capsule) go.AddComponent<CapsuleCollider>();
            else go.AddComponent<BoxCollider>();
            go.AddComponent<MeshRenderer>();
            return go;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
        public Renderer renderer { get { return m_gameObject.renderer; } }
        public Collider collider { get { return m_gameObject.collider; } }
        public Animation animation { get { return m_gameObject.animation; } }
        public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }
        public GUITexture guiTexture { get { return m_gameObject.guiTexture; } }
        public GUIText guiText { get { return m_gameObject.guiText; } }
        public Camera camera { get { return m_gameObject.camera; } }
        public AudioSource audio { get { return m_gameObject.audio; } }

        public bool CompareTag(string t) { return m_gameObject.tag == t; }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
        public Component[] GetComponents(Type type) { return m_gameObject.GetComponents(type); }
        public T[] GetComponents<T>() where T : Component { return m_gameObject.GetComponents<T>(); }
        public Component GetComponentInChildren(Type type) { return m_gameObject.GetComponentInChildren(type); }
        public T GetComponentInChildren<T>() where T : Component { return m_gameObject.GetComponentInChildren<T>(); }
        public Component[] GetComponentsInChildren(Type type) { return m_gameObject.GetComponentsInChildren(type); }
        public T[] GetComponentsInChildren<T>() where T : Component { return m_gameObject.GetComponentsInChildren<T>(); }
        public void SendMessage(string method) { m_gameObject.SendMessage(method); }
        public void SendMessage(string method, object value) { m_gameObject.SendMessage(method, value); }
        public void SendMessage(string method, object value, SendMessageOptions options) { m_gameObject.SendMessage(method, value, options); }
        public void BroadcastMessage(string method) { m_gameObject.BroadcastMessage(method); }
        public void BroadcastMessage(string method, object value) { m_gameObject.BroadcastMessage(method, value); }
        public void BroadcastMessage(string method, object value, SendMessageOptions options) { m_gameObject.BroadcastMessage(method, value, options); }

        /// Copies the engine's own state into a clone; scripts copy their public fields instead.
        internal virtual void CopyTo(Component clone) { }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        public bool enabled
        {
            get { return m_enabled; }
            set { if (m_enabled != value) { m_enabled = value; Engine.EnabledChanged(this); } }
        }
        internal override void CopyTo(Component clone) { ((Behaviour)clone).m_enabled = m_enabled; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_started;
        internal int m_guiDepth;
        public bool useGUILayout = true;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
        }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
        public void Invoke(string methodName, float time) { Engine.InvokeLater(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.InvokeLater(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public static void print(object message) { Debug.Log(message); }
    }
}
