// Plain stand-in of Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms.ILocalUser) and of
// SystemInfo.deviceUniqueIdentifier: the local user signs in at once; reports made while signed in are
// kept in Social.Reports and printed.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Only authenticated and Authenticate are declared, while Unity's ILocalUser also has friends,
    /// underage and the IUserProfile members such as userName and id.
    /// </summary>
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
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                EngineHost.Print("Social: local user signed in");
                callback(true);
            }
        }

        static LocalUser _localUser = new LocalUser();

        /// <summary>What was reported, e.g. "score 120 LEADERBOARD_ID", "progress 100 ACHIEVEMENT_ID".</summary>
        public static readonly List<string> Reports = new List<string>();

        static Social()
        {
            EngineHost.Resetting += () =>
            {
                _localUser = new LocalUser();
                Reports.Clear();
            };
        }

        public static ILocalUser localUser
        {
            get { return _localUser; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Report("score " + score + " " + board, callback);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Report("progress " + progress + " " + achievementID, callback);
        }

        /// <summary>
        /// This only prints, while in Unity it opens the platform's leaderboard UI, and
        /// ShowAchievementsUI below likewise opens the achievements UI there.
        /// </summary>
        public static void ShowLeaderboardUI()
        {
            EngineHost.Print("Social: leaderboards shown");
        }

        public static void ShowAchievementsUI()
        {
            EngineHost.Print("Social: achievements shown");
        }

        static void Report(string what, Action<bool> callback)
        {
            bool ok = _localUser.authenticated;
            if (ok)
            {
                Reports.Add(what);
            }
            EngineHost.Print("Social: " + (ok ? "reported " : "not signed in, not reported ") + what);
            callback(ok);
        }
    }

    public static class SystemInfo
    {
        /// <summary>A hex hash of this machine and user, the same on every run.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                var hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }
}
