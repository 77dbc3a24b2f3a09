// Stand-in for the ad service (UnityEngine.Advertisements): no ad is fetched or played. An ad is
// always ready, the one shown is printed, and a rewarded ad's result goes to its callback:
// Finished, unless the host has set another.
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
        /// <summary>What the next rewarded ad reports; set by the host.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId = null) => true;

        public static void Show() => Console.WriteLine("ad: video");

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad: " + placementId);
            options.resultCallback?.Invoke(result);
        }
    }
}
