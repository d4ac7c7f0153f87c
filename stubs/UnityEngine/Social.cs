// Stands in for part of the Unity engine: the Social API, with a platform that signs in a local player (named after the
// device id) and answers empty lists.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        bool underage { get; }
    }

    public interface IScore
    {
    }

    public interface IAchievement
    {
    }
}

namespace UnityEngine
{
    public static class Social
    {
        // No platform account exists here: sign-in answers signed in, as a local player of this device.
        private class LocalUser : ILocalUser
        {
            public string userName { get { return "player-" + id; } }
            public string id { get { return SystemInfo.deviceUniqueIdentifier; } }
            public bool authenticated { get; private set; }
            public bool underage { get { return false; } }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Console.Out.WriteLine("[Social] Authenticate: signed in as " + userName);
                callback?.Invoke(true);
            }
        }

        private static readonly ILocalUser user = new LocalUser();

        public static ILocalUser localUser
        {
            get { return user; }
        }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            callback?.Invoke(new IScore[0]);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback?.Invoke(new IAchievement[0]);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            callback?.Invoke(false);
        }

        public static void ShowAchievementsUI()
        {
            Console.Out.WriteLine("[Social] ShowAchievementsUI");
        }

        public static void ShowLeaderboardUI()
        {
            Console.Out.WriteLine("[Social] ShowLeaderboardUI");
        }
    }
}
