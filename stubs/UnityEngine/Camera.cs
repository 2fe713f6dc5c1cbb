// Stands in for Unity 4's Camera: keeps its settings and projects world points (perspective); nothing is rendered.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float orthographicSize = 5f;
        public int cullingMask = -1;
        // 0 until set: the camera then follows the screen's width/height, as Unity does.
        private float m_aspect;

        public float aspect
        {
            get { return m_aspect > 0f ? m_aspect : (Screen.height > 0 ? (float)Screen.width / Screen.height : 1f); }
            set { m_aspect = value; }
        }

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled)
                        return cam;
                }
                return null;
            }
        }

        // x, y: 0..1 across the view (bottom-left 0,0); z: distance in front of the camera (negative behind it).
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tanV = (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
            float x = p.x / (p.z * tanV * aspect);
            float y = p.y / (p.z * tanV);
            return new Vector3(x * 0.5f + 0.5f, y * 0.5f + 0.5f, p.z);
        }
    }
}
