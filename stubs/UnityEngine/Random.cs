// Stands in for Unity 4's Random: one generator, seeded from the clock.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_random = new System.Random(System.Environment.TickCount);

        // 0..1, both ends included.
        public static float value { get { return (float)(s_random.Next(0, 16777217) / 16777216.0); } }

        // min..max, both ends included.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // min included, max excluded (min when they are equal).
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return s_random.Next(min, max);
        }
    }
}
