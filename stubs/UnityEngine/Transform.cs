// Stands in for Unity 4's Transform: parent/children, local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_localPosition = Vector3.zero;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();

        internal Transform() { }

        // ---- local ----

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }

        // ---- world ----

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            // Multiplies the parents' local scales axis by axis and ignores their rotations, so
            // under a rotated parent with uneven scale the result can differ from Unity, whose
            // lossyScale takes rotation into account.
            get
            {
                Vector3 s = m_localScale;
                for (Transform t = m_parent; t != null; t = t.m_parent) s = Vector3.Scale(s, t.m_localScale);
                return s;
            }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 v = position;
            for (Transform t = this; t != null; t = t.m_parent)
                v = t.m_localPosition + t.m_localRotation * Vector3.Scale(t.m_localScale, v);
            return v;
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            var chain = new List<Transform>();
            for (Transform t = this; t != null; t = t.m_parent) chain.Insert(0, t);
            Vector3 v = position;
            foreach (Transform t in chain)
            {
                v = Quaternion.Inverse(t.m_localRotation) * (v - t.m_localPosition);
                v = new Vector3(Div(v.x, t.m_localScale.x), Div(v.y, t.m_localScale.y), Div(v.z, t.m_localScale.z));
            }
            return v;
        }

        private static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public Vector3 TransformDirection(float x, float y, float z) { return TransformDirection(new Vector3(x, y, z)); }

        // ---- moving ----

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }

        public void Rotate(Vector3 eulerAngles, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulerAngles);
            if (relativeTo == Space.Self) m_localRotation = m_localRotation * q;
            else rotation = q * rotation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        // ---- hierarchy ----

        // A new parent keeps the world position, rotation and scale.
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (value == m_parent) return;
                for (Transform t = value; t != null; t = t.m_parent)
                    if (t == this) return;
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                if (!ReferenceEquals(m_parent, null)) m_parent.m_children.RemoveAll(c => ReferenceEquals(c, this));
                m_parent = value;
                if (value != null) value.m_children.Add(this);
                position = p;
                rotation = r;
                Vector3 ps = value != null ? value.lossyScale : Vector3.one;
                m_localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
                if (value != null && value.m_gameObject.m_inScene && !m_gameObject.m_inScene) m_gameObject.EnterScene();
                m_gameObject.UpdateActivation();
            }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_parent != null) t = t.m_parent;
                return t;
            }
        }

        public int childCount { get { return m_children.Count; } }

        public Transform GetChild(int index) { return m_children[index]; }

        // A child by name or by path ("a/b") below this transform, active or not.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.m_children)
                    if (c.m_gameObject.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        public IEnumerator GetEnumerator() { return new List<Transform>(m_children).GetEnumerator(); }
    }
}
