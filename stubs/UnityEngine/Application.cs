// Stands in for Unity 4's Application: LoadLevel goes through EngineLoop to the host's scene builder; no browser, no internet.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable }

    public static class Application
    {
        private static string s_loadedLevelName = "";

        // Set by Quit (for the host and tests to see).
        public static bool QuitRequested;

        // Every address OpenURL was asked to open, in order.
        public static readonly List<string> OpenedUrls = new List<string>();

        // The level is loaded at the end of the current frame, as in Unity.
        public static void LoadLevel(string name) { EngineLoop.pendingLevel = name; }

        public static string loadedLevelName { get { return s_loadedLevelName; } }

        public static bool isPlaying { get { return true; } }

        public static void Quit() { QuitRequested = true; }

        public static void OpenURL(string url) { OpenedUrls.Add(url); }

        public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }

        internal static void SetLoadedLevel(string name) { s_loadedLevelName = name; }

        internal static void Reset()
        {
            s_loadedLevelName = "";
            QuitRequested = false;
            OpenedUrls.Clear();
        }
    }
}
