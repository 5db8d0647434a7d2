// Stand-in for Unity Ads: an ad is always ready and plays to its end at once. It is not Unity Ads and
// shows no ad.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady() => true;

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Rewarded ad plays to its end.");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
