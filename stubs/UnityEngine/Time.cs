// Stands in for Unity 4's Time: every value comes from EngineLoop's frames, not from the clock.
namespace UnityEngine
{
    public static class Time
    {
        private static double s_time, s_fixedTime, s_realtime, s_levelLoadTime;
        private static float s_deltaTime;
        private static float s_timeScale = 1f;
        private const float FixedStep = 0.02f;
        private static bool s_inFixedStep;
        private static int s_frameCount;

        // Inside FixedUpdate, time and deltaTime are the fixed step's, as in Unity.
        public static float time { get { return (float)(s_inFixedStep ? s_fixedTime : s_time); } }
        public static float deltaTime { get { return s_inFixedStep ? FixedStep : s_deltaTime; } }
        public static float fixedDeltaTime { get { return FixedStep; } }
        public static float timeSinceLevelLoad { get { return (float)((s_inFixedStep ? s_fixedTime : s_time) - s_levelLoadTime); } }
        public static float realtimeSinceStartup { get { return (float)s_realtime; } }
        public static int frameCount { get { return s_frameCount; } }

        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = value < 0f ? 0f : value; }
        }

        internal static void Reset()
        {
            s_time = s_fixedTime = s_realtime = s_levelLoadTime = 0;
            s_deltaTime = 0f;
            s_timeScale = 1f;
            s_inFixedStep = false;
            s_frameCount = 0;
        }

        internal static void BeginFrame(float dt)
        {
            s_frameCount++;
            s_realtime += dt;
            s_deltaTime = dt * s_timeScale;
            s_time += s_deltaTime;
        }

        // Advances fixed time by one step while it is behind game time.
        internal static bool NextFixedStep()
        {
            if (s_fixedTime + FixedStep > s_time + 1e-6) return false;
            s_fixedTime += FixedStep;
            s_inFixedStep = true;
            return true;
        }

        internal static void EndFixedSteps() { s_inFixedStep = false; }

        internal static void LevelLoaded() { s_levelLoadTime = s_time; }
    }
}
