// Stand-in for Unity's social API (UnityEngine.Social, UnityEngine.SocialPlatforms.ILocalUser/IUserProfile)
// as Google Play Games backs it: a local player whose id, name and avatar URL come from the environment
// variables MMA_PLAYER_ID, MMA_PLAYER_NAME and MMA_PLAYER_AVATAR_URL, read when Authenticate is called.
// Sign-in succeeds when MMA_PLAYER_ID is set (not empty) and fails otherwise. Achievements, scores and the
// UIs asked for are recorded in public static lists, never sent.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);

        bool authenticated { get; }
    }

    // The one local player of this process, shared by Social.localUser and PlayGamesPlatform.Instance.localUser.
    internal class StandInLocalUser : ILocalUser
    {
        internal static readonly StandInLocalUser Instance = new StandInLocalUser();

        internal string Id { get; private set; }
        internal string DisplayName { get; private set; }
        internal string ImageUrl { get; private set; }

        public bool authenticated { get; private set; }

        public Texture2D image { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            string id = Environment.GetEnvironmentVariable("MMA_PLAYER_ID");
            if (string.IsNullOrEmpty(id))
            {
                SignOut();
            }
            else
            {
                Id = id;
                DisplayName = Environment.GetEnvironmentVariable("MMA_PLAYER_NAME") ?? "";
                ImageUrl = Environment.GetEnvironmentVariable("MMA_PLAYER_AVATAR_URL") ?? "";
                image = new Texture2D(96, 96); // blank avatar: no picture is fetched
                authenticated = true;
            }
            callback?.Invoke(authenticated);
        }

        internal void SignOut()
        {
            authenticated = false;
            Id = null;
            DisplayName = null;
            ImageUrl = null;
            image = null;
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        // Recorded state (stand-in only), in call order.
        public static readonly List<(string achievementID, double progress)> ReportedProgress = new List<(string, double)>();
        public static readonly List<(long score, string board)> ReportedScores = new List<(long, string)>();
        public static int AchievementsUIShown;
        public static int LeaderboardUIShown;

        public static ILocalUser localUser => StandInLocalUser.Instance;

        // Recorded, and reported as a success while the player is signed in (as the real service would accept it).
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            ReportedProgress.Add((achievementID, progress));
            callback?.Invoke(StandInLocalUser.Instance.authenticated);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            ReportedScores.Add((score, board));
            callback?.Invoke(StandInLocalUser.Instance.authenticated);
        }

        public static void ShowAchievementsUI()
        {
            AchievementsUIShown++;
        }

        public static void ShowLeaderboardUI()
        {
            LeaderboardUIShown++;
        }
    }
}
