// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt:
// Initialize makes every placement ready; Show answers Finished when initialized and Failed when not.
// Also the GameCenter namespace the game names.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; set; }
        public static void Initialize(string gameId, bool testMode) => isInitialized = true;
        public static bool IsReady(string placementId) => isInitialized;
        public static void Show() => Console.WriteLine("ad: " + (isInitialized ? "shown" : "not shown"));
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = isInitialized ? ShowResult.Finished : ShowResult.Failed;
            Console.WriteLine("ad: " + placementId + " " + result);
            options.resultCallback(result);
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform { }
}
