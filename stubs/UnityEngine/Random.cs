// Stands in for Unity 4's Random: one seedable generator.
namespace UnityEngine
{
    public static class Random
    {
        private static int s_seed = System.Environment.TickCount;
        private static System.Random s_random = new System.Random(s_seed);

        public static int seed
        {
            get { return s_seed; }
            set { s_seed = value; s_random = new System.Random(value); }
        }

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
