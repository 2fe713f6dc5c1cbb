// Stands in for Unity 4's Gradient (colour keys + alpha keys) and AnimationCurve (Hermite keyframes).
using System;

namespace UnityEngine
{
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public class Gradient
    {
        // Unity's new gradient: white, opaque, over the whole range.
        private GradientColorKey[] m_colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        private GradientAlphaKey[] m_alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public GradientColorKey[] colorKeys { get { return m_colorKeys; } set { m_colorKeys = Sorted(value, k => k.time); } }
        public GradientAlphaKey[] alphaKeys { get { return m_alphaKeys; } set { m_alphaKeys = Sorted(value, k => k.time); } }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        // Colour and alpha are blended linearly between their neighbouring keys, held beyond the ends.
        public Color Evaluate(float time)
        {
            Color c = m_colorKeys[m_colorKeys.Length - 1].color;
            for (int i = 0; i < m_colorKeys.Length; i++)
            {
                if (time <= m_colorKeys[i].time)
                {
                    if (i == 0) { c = m_colorKeys[0].color; break; }
                    GradientColorKey k0 = m_colorKeys[i - 1], k1 = m_colorKeys[i];
                    c = Color.Lerp(k0.color, k1.color, (time - k0.time) / (k1.time - k0.time));
                    break;
                }
            }
            float a = m_alphaKeys[m_alphaKeys.Length - 1].alpha;
            for (int i = 0; i < m_alphaKeys.Length; i++)
            {
                if (time <= m_alphaKeys[i].time)
                {
                    if (i == 0) { a = m_alphaKeys[0].alpha; break; }
                    GradientAlphaKey k0 = m_alphaKeys[i - 1], k1 = m_alphaKeys[i];
                    a = k0.alpha + (k1.alpha - k0.alpha) * (time - k0.time) / (k1.time - k0.time);
                    break;
                }
            }
            c.a = a;
            return c;
        }

        private static T[] Sorted<T>(T[] keys, Func<T, float> time)
        {
            T[] copy = (T[])keys.Clone();
            Array.Sort(copy, (p, q) => time(p).CompareTo(time(q)));
            return copy;
        }
    }

    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }

        // Cubic Hermite between the neighbouring keys; clamped to the end values outside the keys.
        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe k0 = keys[i - 1], k1 = keys[i];
                    float dt = k1.time - k0.time;
                    float t = (time - k0.time) / dt;
                    float t2 = t * t, t3 = t2 * t;
                    return (2 * t3 - 3 * t2 + 1) * k0.value + (t3 - 2 * t2 + t) * dt * k0.outTangent
                         + (-2 * t3 + 3 * t2) * k1.value + (t3 - t2) * dt * k1.inTangent;
                }
            }
            return keys[keys.Length - 1].value;
        }
    }
}
