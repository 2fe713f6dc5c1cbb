// Stands in for Unity 4's Screen: a size the host sets (SetResolution), no display.
namespace UnityEngine
{
    public static class Screen
    {
        private const int DefaultWidth = 1280, DefaultHeight = 720;
        private static int s_width = DefaultWidth, s_height = DefaultHeight;

        public static int width { get { return s_width; } }
        public static int height { get { return s_height; } }

        // -2 is Unity's SleepTimeout.SystemSetting.
        public static int sleepTimeout { get; set; } = -2;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_width = width;
            s_height = height;
        }

        internal static void Reset()
        {
            s_width = DefaultWidth;
            s_height = DefaultHeight;
            sleepTimeout = -2;
        }
    }
}
