// Stands in for Unity 4's Input: keys and device tilt that the host (or a test) sets between frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        // Device tilt in g; the host sets it. Lying flat, face up: (0, 0, -1).
        public static Vector3 acceleration { get; set; } = new Vector3(0f, 0f, -1f);

        // For the host and tests: press (true) or release (false) a key. GetKeyDown/GetKeyUp answer true
        // during the next frame.
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key)) down.Add(key);
            else if (!pressed && held.Remove(key)) up.Add(key);
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
            acceleration = new Vector3(0f, 0f, -1f);
        }
    }

    // Unity's key codes (those the game and its tests use, with the letters and arrows).
    public enum KeyCode
    {
        Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
    }
}
