// Stands in for Unity 4's rendering side (textures, materials, renderers, lights, render/quality settings,
// projector, text mesh, legacy GUIText/GUITexture): it keeps what the code sets; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    // Real pixels, row by row from the bottom; reads outside the texture wrap round (Unity's default Repeat mode).
    public class Texture2D : Texture
    {
        private Color[] pixels;

        // A new texture is transparent black.
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[Wrap(y, height) * width + Wrap(x, width)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[Wrap(y, height) * width + Wrap(x, width)] = color;
        }

        // u, v in 0..1 across the texture; pixel centres sit at (i + 0.5) / size.
        public Color GetPixelBilinear(float u, float v)
        {
            float fx = u * width - 0.5f, fy = v * height - 0.5f;
            int x0 = (int)System.Math.Floor(fx), y0 = (int)System.Math.Floor(fy);
            float tx = fx - x0, ty = fy - y0;
            Color bottom = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
            Color top = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
            return Color.Lerp(bottom, top, ty);
        }

        private static int Wrap(int i, int size)
        {
            return ((i % size) + size) % size;
        }
    }

    public class Material : Object
    {
        private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        private Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();

        public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }

        public void SetTextureScale(string propertyName, Vector2 scale) { textureScales[propertyName] = scale; }
    }

    public class Renderer : Component
    {
        private bool m_enabled = true;
        private Material m_material;

        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }

        // A renderer without a material gets a blank one on first read, since no art ships here.
        public Material material
        {
            get { if (m_material == null) m_material = new Material(); return m_material; }
            set { m_material = value; }
        }

        public Material sharedMaterial { get { return m_material; } set { m_material = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        private Vector3[] positions = new Vector3[0];
        private bool m_useWorldSpace = true;

        public bool useWorldSpace { get { return m_useWorldSpace; } set { m_useWorldSpace = value; } }

        // Keeps the points already set that still fit; new ones start at zero.
        public void SetVertexCount(int count)
        {
            System.Array.Resize(ref positions, count);
        }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }

        // Later Unity's reader, for tests and the host.
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public enum LightShadows { None = 0, Hard = 1 }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
        public LightShadows shadows = LightShadows.None;
    }

    public class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
        public Texture2D lightmapNear { get; set; }
    }

    public static class LightmapSettings
    {
        static LightmapData[] m_lightmaps = new LightmapData[0];
        // As in Unity, null clears them: the getter never returns null.
        public static LightmapData[] lightmaps { get { return m_lightmaps; } set { m_lightmaps = value ?? new LightmapData[0]; } }
    }

    public enum FogMode { Linear = 1, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogStartDistance { get; set; } = 0f;
        public static float fogEndDistance { get; set; } = 300f;
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
    }

    public static class QualitySettings
    {
        // The stand-in runs at level 3, "Good".
        public static int GetQualityLevel() { return 3; }

        public static float shadowDistance { get; set; } = 150f;
    }

    public class Projector : Behaviour
    {
        public float aspectRatio = 1f;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUIElement : Behaviour { }

    public class GUIText : GUIElement
    {
        public string text = "";
    }

    public class GUITexture : GUIElement { }
}
