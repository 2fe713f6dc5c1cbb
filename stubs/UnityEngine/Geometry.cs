// Stands in for Unity 4's geometry types: Rect, Bounds, Plane, Ray, RaycastHit and GeometryUtility (frustum tests).
using System;

namespace UnityEngine
{
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float left, float top, float width, float height)
        {
            x = left; y = top; this.width = width; this.height = height;
        }

        // Unity's rule: min edges inside, max edges outside; z is ignored.
        public bool Contains(Vector3 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = size * 0.5f;
        }

        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public bool Intersects(Bounds other)
        {
            Vector3 a0 = min, a1 = max, b0 = other.min, b1 = other.max;
            return a0.x <= b1.x && a1.x >= b0.x && a0.y <= b1.y && a1.y >= b0.y && a0.z <= b1.z && a1.z >= b0.z;
        }
    }

    public struct Plane
    {
        public Vector3 normal;
        public float distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = Vector3.Normalize(inNormal);
            distance = -Vector3.Dot(normal, inPoint);
        }

        public float GetDistanceToPoint(Vector3 point)
        {
            return Vector3.Dot(normal, point) + distance;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = Vector3.Normalize(direction);
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    public static class GeometryUtility
    {
        // Six inward-facing planes in Unity's order: left, right, bottom, top, near, far.
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform t = camera.transform;
            Quaternion q = t.rotation;
            Vector3 c = t.position;
            Vector3 f = q * new Vector3(0, 0, 1);
            Vector3 r = q * new Vector3(1, 0, 0);
            Vector3 u = q * new Vector3(0, 1, 0);
            // The planes come from the field of view and aspect only, so an orthographic or custom
            // projection is treated as a perspective one; Unity derives them from the camera's
            // full projection matrix.
            float tanV = (float)Math.Tan(camera.fieldOfView * 0.5f * Math.PI / 180.0);
            float tanH = tanV * camera.aspect;
            return new Plane[] {
                new Plane(r + f * tanH, c),
                new Plane(r * -1f + f * tanH, c),
                new Plane(u + f * tanV, c),
                new Plane(u * -1f + f * tanV, c),
                new Plane(f, c + f * camera.nearClipPlane),
                new Plane(f * -1f, c + f * camera.farClipPlane),
            };
        }

        // False as soon as the box lies wholly behind one plane.
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            Vector3 lo = bounds.min, hi = bounds.max;
            foreach (Plane p in planes)
            {
                Vector3 v = new Vector3(p.normal.x >= 0 ? hi.x : lo.x, p.normal.y >= 0 ? hi.y : lo.y, p.normal.z >= 0 ? hi.z : lo.z);
                if (p.GetDistanceToPoint(v) < 0)
                    return false;
            }
            return true;
        }
    }

    // The collider and ray geometry the physics needs.
    internal static class GeomMath
    {
        internal static Vector3 TransformPoint(Transform t, Vector3 local)
        {
            Vector3 s = t.lossyScale;
            return t.position + t.rotation * new Vector3(local.x * s.x, local.y * s.y, local.z * s.z);
        }

        // Slab test of a ray against a box: entry and exit distances along the (unit) direction.
        internal static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float tEnter, out float tExit)
        {
            tEnter = float.NegativeInfinity; tExit = float.PositiveInfinity;
            Vector3 lo = b.min, hi = b.max;
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? o.x : (i == 1 ? o.y : o.z);
                float di = i == 0 ? d.x : (i == 1 ? d.y : d.z);
                float l = i == 0 ? lo.x : (i == 1 ? lo.y : lo.z);
                float h = i == 0 ? hi.x : (i == 1 ? hi.y : hi.z);
                if (Math.Abs(di) < 1e-9f)
                {
                    if (oi < l || oi > h) return false;
                    continue;
                }
                float t1 = (l - oi) / di, t2 = (h - oi) / di;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                if (t1 > tEnter) tEnter = t1;
                if (t2 < tExit) tExit = t2;
            }
            return tEnter <= tExit && tExit >= 0;
        }
    }
}
