// Stands in for Unity 4's GameObject: the object tree, active state, tags, layers, components, Find and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal readonly Transform m_transform;
        internal bool m_activeSelf = true;
        // False for loaded prefabs (templates kept outside the scene) until they are copied into it.
        internal bool m_inScene;
        internal bool m_keepOnLoad;
        private string m_tag = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (inScene) EnterScene();
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_transform; } }

        /// <summary>
        /// Any string is taken as a tag here; Unity throws when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value; } }
        /// <summary>
        /// Any integer is kept as the layer here; Unity accepts only 0 to 31 and logs an error for
        /// other values.
        /// </summary>
        public int layer { get; set; }

        // ---- active state ----

        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy { get { return m_inScene && ActiveChain; } }

        // Active by its own flag and every parent's, inside the scene or not.
        internal bool ActiveChain
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.m_parent)
                    if (!t.m_gameObject.m_activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            UpdateActivation();
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (GameObject go in Subtree()) go.m_activeSelf = state;
            UpdateActivation();
        }

        internal List<GameObject> Subtree()
        {
            var list = new List<GameObject>();
            AddSubtree(m_transform, list);
            return list;
        }

        private static void AddSubtree(Transform t, List<GameObject> list)
        {
            list.Add(t.m_gameObject);
            foreach (Transform c in t.m_children) AddSubtree(c, list);
        }

        internal void EnterScene()
        {
            foreach (GameObject go in Subtree())
            {
                if (go.m_inScene) continue;
                go.m_inScene = true;
                EngineLoop.objects.Add(go);
            }
        }

        // Brings every component of the subtree in line with its active state: Awake, OnEnable or OnDisable.
        internal void UpdateActivation()
        {
            if (!m_inScene) return;
            foreach (GameObject go in Subtree())
            {
                if (go.m_destroyed) continue;
                foreach (Component c in go.m_components.ToArray())
                {
                    if (c.m_destroyed) continue;
                    if (go.activeInHierarchy) c.Activate();
                    else c.Deactivate();
                }
            }
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (activeInHierarchy) c.Activate();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
                if (c.GetType().Name == type) return c;
            return null;
        }

        public Component[] GetComponents(Type type)
        {
            return m_components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        public Component GetComponentInChildren(Type type)
        {
            foreach (GameObject go in Subtree())
            {
                if (!go.ActiveChain) continue;
                Component c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            foreach (GameObject go in Subtree())
                if (includeInactive || go.ActiveChain) list.AddRange(go.GetComponents(type));
            return list.ToArray();
        }

        // Unity 4's shortcut properties.
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        // ---- messages ----

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in m_components.ToArray())
                received |= Messages.Send(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage: no receiver for " + methodName + " on " + name);
        }

        // ---- find ----

        // By name, or by path ("a/b", "/root/child") among active objects.
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            bool rooted = name.StartsWith("/");
            int first = rooted ? 1 : 0;
            foreach (GameObject go in EngineLoop.objects)
            {
                if (!go.activeInHierarchy || go.m_destroyed) continue;
                Transform t = go.m_transform;
                bool match = true;
                for (int i = parts.Length - 1; i >= first; i--)
                {
                    if (t == null || t.m_gameObject.name != parts[i]) { match = false; break; }
                    t = t.m_parent;
                }
                if (match && (!rooted || t == null)) return go;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An unknown tag simply finds nothing here, whereas Unity throws for a tag that is not
            // defined in the project.
            return EngineLoop.objects.FindAll(go => go.activeInHierarchy && !go.m_destroyed && go.m_tag == tag).ToArray();
        }

        // ---- destroy ----

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            List<GameObject> tree = Subtree();
            foreach (GameObject go in tree)
                foreach (Component c in go.m_components.ToArray()) c.Deactivate();
            foreach (GameObject go in tree)
                foreach (Component c in go.m_components.ToArray())
                {
                    if (c.m_awoken && !c.m_destroyed) Messages.Call(c, "OnDestroy");
                    c.m_destroyed = true;
                }
            Transform parent = m_transform.m_parent;
            if (!ReferenceEquals(parent, null)) parent.m_children.RemoveAll(t => ReferenceEquals(t, m_transform));
            m_transform.m_parent = null;
            foreach (GameObject go in tree) go.m_destroyed = true;
            EngineLoop.objects.RemoveAll(go => go.m_destroyed);
        }
    }
}
