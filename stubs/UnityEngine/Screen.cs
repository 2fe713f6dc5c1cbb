// Stands in for Unity 4's Screen: a fixed 1280 x 720 size, no display.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }

        // -2 is Unity's SleepTimeout.SystemSetting.
        public static int sleepTimeout { get; set; } = -2;

        internal static void Reset()
        {
            sleepTimeout = -2;
        }
    }
}
