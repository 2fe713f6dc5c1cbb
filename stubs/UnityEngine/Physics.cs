// Stands in for Unity 4's physics: plain integration of rigidbodies, colliders as world-space boxes, raycasts,
// wheel ground contact, spring joints and trigger-enter messages. There is no collision response.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Physics
    {
        internal static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        // Collider pairs (one of them a trigger) whose bounds overlapped at the last step.
        private static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>(new PairComparer());

        // One fixed step, run by EngineLoop after each 0.02 s of FixedUpdate.
        internal static void Simulate(float dt)
        {
            foreach (SpringJoint joint in Object.FindObjectsOfType(typeof(SpringJoint)))
                joint.Pull(dt);
            foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)))
                body.Step(dt);
            DetectTriggers();
        }

        // Nearest collider whose world bounds the ray enters within distance, on a layer in layerMask.
        // A collider the ray starts inside is not hit (as in Unity); wheel colliders are not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in LiveColliders())
            {
                if (c is WheelCollider || ((1 << c.gameObject.layer) & layerMask) == 0)
                    continue;
                float tIn, tOut;
                if (GeomMath.RayBox(ray.origin, ray.direction, c.bounds, out tIn, out tOut) && tIn >= 0f && tIn <= distance)
                {
                    distance = tIn;
                    found = true;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * tIn };
                }
            }
            return found;
        }

        internal static List<Collider> LiveColliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
                if (c.enabled)
                    list.Add(c);
            return list;
        }

        // OnTriggerEnter(other) reaches both objects when a pair with a trigger starts to overlap.
        // Colliders of one rigidbody never meet each other.
        private static void DetectTriggers()
        {
            List<Collider> cols = LiveColliders();
            Bounds[] bounds = new Bounds[cols.Count];
            Rigidbody[] bodies = new Rigidbody[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                bounds[i] = cols[i].bounds;
                bodies[i] = cols[i].attachedRigidbody;
            }
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>(new PairComparer());
            List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    if (!cols[i].isTrigger && !cols[j].isTrigger)
                        continue;
                    if (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j]))
                        continue;
                    if (!bounds[i].Intersects(bounds[j]))
                        continue;
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(cols[i], cols[j]);
                    now.Add(pair);
                    if (!touching.Contains(pair))
                        entered.Add(pair);
                }
            }
            touching = now;
            foreach (KeyValuePair<Collider, Collider> pair in entered)
            {
                if (pair.Key != null && pair.Value != null)
                    pair.Key.gameObject.SendMessage("OnTriggerEnter", pair.Value, SendMessageOptions.DontRequireReceiver);
                if (pair.Key != null && pair.Value != null)
                    pair.Value.gameObject.SendMessage("OnTriggerEnter", pair.Key, SendMessageOptions.DontRequireReceiver);
            }
        }

        private class PairComparer : IEqualityComparer<KeyValuePair<Collider, Collider>>
        {
            public bool Equals(KeyValuePair<Collider, Collider> p, KeyValuePair<Collider, Collider> q)
            {
                return (ReferenceEquals(p.Key, q.Key) && ReferenceEquals(p.Value, q.Value))
                    || (ReferenceEquals(p.Key, q.Value) && ReferenceEquals(p.Value, q.Key));
            }

            public int GetHashCode(KeyValuePair<Collider, Collider> p)
            {
                return RuntimeHelpers.GetHashCode(p.Key) ^ RuntimeHelpers.GetHashCode(p.Value);
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag = 0f;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic = false;
        // Set by prefabs; the spring joint divides by it.
        private float mass = 1f;

        internal float Mass { get { return mass; } }

        // Gravity, then drag, then the move; a kinematic body stays where the code puts it.
        internal void Step(float dt)
        {
            if (isKinematic)
                return;
            if (useGravity)
                velocity = velocity + Physics.gravity * dt;
            velocity = velocity * Mathf.Clamp01(1f - drag * dt);
            transform.position = transform.position + velocity * dt;
        }
    }

    public class Collider : Component
    {
        private bool m_enabled = true;
        public bool isTrigger;

        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }

        // World-space axis-aligned box; a bare collider is a point at its transform.
        public virtual Bounds bounds { get { return new Bounds(transform.position, new Vector3(0, 0, 0)); } }

        // The rigidbody on this object or the nearest parent.
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.GetComponent<Rigidbody>();
                    if (body != null)
                        return body;
                }
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = new Vector3(0, 0, 0);
        public Vector3 size = new Vector3(1, 1, 1);

        // The box around the eight rotated and scaled corners.
        public override Bounds bounds
        {
            get
            {
                Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
                Vector3 hi = new Vector3(float.MinValue, float.MinValue, float.MinValue);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = new Vector3(center.x + size.x * ((i & 1) == 0 ? -0.5f : 0.5f),
                                                 center.y + size.y * ((i & 2) == 0 ? -0.5f : 0.5f),
                                                 center.z + size.z * ((i & 4) == 0 ? -0.5f : 0.5f));
                    Vector3 w = GeomMath.TransformPoint(transform, corner);
                    lo = new Vector3(Mathf.Min(lo.x, w.x), Mathf.Min(lo.y, w.y), Mathf.Min(lo.z, w.z));
                    hi = new Vector3(Mathf.Max(hi.x, w.x), Mathf.Max(hi.y, w.y), Mathf.Max(hi.z, w.z));
                }
                return new Bounds((lo + hi) * 0.5f, hi - lo);
            }
        }
    }

    public struct WheelHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }
    }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f;
        public float suspensionDistance = 0.1f;

        public override Bounds bounds
        {
            get { return new Bounds(transform.position, new Vector3(2 * radius, 2 * radius, 2 * radius)); }
        }

        // A ray from the wheel centre along the wheel's down, as long as suspension plus radius, against
        // every other solid collider (not triggers, other wheels or colliders of this wheel's rigidbody).
        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit();
            if (!enabled)
                return false;
            Vector3 origin = transform.position;
            Vector3 down = transform.up * -1f;
            float best = suspensionDistance + radius;
            Rigidbody own = attachedRigidbody;
            bool found = false;
            foreach (Collider c in Physics.LiveColliders())
            {
                if (c == this || c.isTrigger || c is WheelCollider || (own != null && ReferenceEquals(c.attachedRigidbody, own)))
                    continue;
                float tIn, tOut;
                if (GeomMath.RayBox(origin, down, c.bounds, out tIn, out tOut))
                {
                    // A centre already inside the ground touches it where it stands.
                    float t = Mathf.Max(tIn, 0f);
                    if (t <= best)
                    {
                        best = t;
                        found = true;
                        hit = new WheelHit { point = origin + down * t, collider = c };
                    }
                }
            }
            return found;
        }
    }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor;
    }

    // The spring is slack while the anchor stays within maxDistance of where it was when the joint first
    // ran (held in the connected body's frame); beyond that it pulls the body back, damped.
    public class SpringJoint : Joint
    {
        public float spring = 2f;
        public float damper = 0.2f;
        public float maxDistance = 0f;
        private bool anchored;
        private Vector3 connectedAnchor;

        internal void Pull(float dt)
        {
            Rigidbody body = GetComponent<Rigidbody>();
            if (body == null || body.isKinematic)
                return;
            Vector3 a = GeomMath.TransformPoint(transform, anchor);
            if (!anchored)
            {
                connectedAnchor = connectedBody != null ? connectedBody.transform.InverseTransformPoint(a) : a;
                anchored = true;
            }
            Vector3 target = connectedBody != null ? GeomMath.TransformPoint(connectedBody.transform, connectedAnchor) : connectedAnchor;
            Vector3 d = a - target;
            float dist = d.magnitude;
            if (dist <= maxDistance || dist < 1e-6f)
                return;
            Vector3 n = d * (1f / dist);
            Vector3 other = connectedBody != null && !connectedBody.isKinematic ? connectedBody.velocity : new Vector3(0, 0, 0);
            float v = Vector3.Dot(body.velocity - other, n);
            float k = spring / body.Mass, c = damper / body.Mass;
            // Implicit step of the damped spring along n, stable for stiff settings.
            float v2 = (v - dt * k * (dist - maxDistance)) / (1f + dt * c + dt * dt * k);
            body.velocity = body.velocity + n * (v2 - v);
        }
    }
}
