// Stand-in for Unity Ads (an ad service, not rebuilt): Initialize logs, and no ad is ever ready.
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
        public static bool isInitialized { get; private set; }
        public static void Initialize(string gameId) { isInitialized = true; Debug.Log("Unity Ads initialized for game " + gameId); }
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: no ad ready for " + placementId);
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Failed);
        }
    }
}
