// Stands in for Unity 4's Gradient (a new one: white) and AnimationCurve (Hermite keyframes).
namespace UnityEngine
{
    public class Gradient
    {
        // A new gradient is white and opaque over the whole range; nothing here sets keys.
        public Color Evaluate(float time) { return Color.white; }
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

        // A straight line between the two points: both keys take its slope on both sides.
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, slope, slope), new Keyframe(timeEnd, valueEnd, slope, slope));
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
