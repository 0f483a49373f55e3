// Stand-in for Unity Ads (namespace UnityEngine.Advertisements). No ad network here: once initialized,
// every placement is ready and a shown ad plays to its end; before that an ad fails.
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
        public static bool isInitialized;
        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
        public static bool IsReady(string placementId) { return isInitialized; }
        public static void Show(string placementId) { Show(placementId, new ShowOptions()); }
        public static void Show(string placementId, ShowOptions options)
        {
            var result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            Debug.Log("Unity ad " + placementId + ": " + result);
            options.resultCallback?.Invoke(result);
        }
    }
}
