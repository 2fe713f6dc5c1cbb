// Stands in for Unity 4's Social API: the sign-in service stand-in never signs in and shows nothing.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private static readonly ILocalUser user = new LocalUser();

        public static ILocalUser localUser { get { return user; } }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Social: no sign-in service here; achievements are not shown.");
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Social: no sign-in service here; leaderboards are not shown.");
        }

        private class LocalUser : ILocalUser
        {
            public bool authenticated { get { return false; } }

            // Sign-in always fails; the callback (if any) hears false.
            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("Social: no sign-in service here; not signed in.");
                if (callback != null)
                    callback(false);
            }
        }
    }
}
