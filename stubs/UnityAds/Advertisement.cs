// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network. After Initialize every placement is
// ready and Show "plays" the video at once and reports ShowResult.Finished; shown placements are recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public bool pause { get; set; }

        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        private static bool initialized;

        // Recorded state (stand-in only): the game id given to Initialize and each placement shown, in order.
        public static string GameId { get; private set; }

        public static readonly List<string> ShownPlacements = new List<string>();

        public static bool isSupported => true;

        public static void Initialize(string gameId)
        {
            GameId = gameId;
            initialized = true;
        }

        public static bool isReady() => initialized;

        public static bool isReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = ShowResult.Failed;
            if (initialized)
            {
                ShownPlacements.Add(placementId);
                result = ShowResult.Finished;
            }
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}
