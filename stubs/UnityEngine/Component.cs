// Stands in for Unity 4's Component, Behaviour and MonoBehaviour (life cycle, Invoke, coroutines, messages) and the yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal bool m_awoken;
        // OnEnable has been called and OnDisable not since.
        internal bool m_onEnabled;
        internal bool m_started;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.m_transform; } }

        public override string name
        {
            get { return m_gameObject != null ? m_gameObject.name : base.name; }
            set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; }
        }

        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        // Unity 4's shortcut properties.
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }

        // Behaviours answer their enabled flag; other components are always on.
        internal virtual bool IsOn { get { return true; } }

        internal void Activate()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                Messages.Call(this, "Awake");
            }
            if (IsOn && !m_onEnabled && !m_destroyed && m_gameObject.activeInHierarchy)
            {
                m_onEnabled = true;
                Messages.Call(this, "OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (m_onEnabled)
            {
                m_onEnabled = false;
                Messages.Call(this, "OnDisable");
            }
            EngineLoop.StopCoroutines(this);
        }

        internal override void DestroyNow()
        {
            // A Transform is skipped here without any message; Unity also keeps the Transform, but
            // logs an error saying it cannot be destroyed.
            if (m_destroyed || this is Transform) return;
            Deactivate();
            if (m_awoken) Messages.Call(this, "OnDestroy");
            m_destroyed = true;
            m_gameObject.m_components.RemoveAll(c => ReferenceEquals(c, this));
        }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (m_gameObject == null || !m_gameObject.activeInHierarchy || !m_awoken) return;
                if (value && !m_onEnabled)
                {
                    m_onEnabled = true;
                    Messages.Call(this, "OnEnable");
                }
                else if (!value && m_onEnabled)
                {
                    m_onEnabled = false;
                    Messages.Call(this, "OnDisable");
                }
            }
        }

        internal override bool IsOn { get { return m_enabled; } }
    }

    public class MonoBehaviour : Behaviour
    {
        // ---- Invoke (game time; runs on disabled behaviours too, ends with the object) ----

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add(new EngineLoop.PendingInvoke { owner = this, method = methodName, time = Time.time + time, repeat = -1f });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.invokes.Add(new EngineLoop.PendingInvoke { owner = this, method = methodName, time = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke() { EngineLoop.invokes.RemoveAll(i => i.owner == (object)this); }

        public void CancelInvoke(string methodName)
        {
            EngineLoop.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
        }

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!m_gameObject.activeInHierarchy)
            {
                Debug.LogError("StartCoroutine on inactive " + name);
                return null;
            }
            var co = new Coroutine { owner = this, routine = routine };
            EngineLoop.coroutines.Add(co);
            EngineLoop.Step(co);
            return co;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object current;
        internal float resumeAt;
        internal int steppedFrame = -1;
        internal bool done;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }
}
