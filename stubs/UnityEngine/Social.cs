// Stand-in for the Unity engine (UnityEngine, UnityEngine.SocialPlatforms): Social, the sign-in stand-in that is never signed in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalUser();

        /// <summary>Never reported: calls back false at once.</summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }

        public static void ShowAchievementsUI()
        {
        }

        /// <summary>Never signed in: Authenticate calls back false at once.</summary>
        private class LocalUser : ILocalUser
        {
            public string userName
            {
                get { return ""; }
            }

            public bool authenticated
            {
                get { return false; }
            }

            public void Authenticate(Action<bool> callback)
            {
                if (callback != null)
                {
                    callback(false);
                }
            }
        }
    }
}
