// Stand-in for the Unity engine (UnityEngine.Advertisements): Unity Ads, showing an ad at once while Host.AdsAvailable.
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
        public static bool IsReady()
        {
            return Host.AdsAvailable;
        }

        public static bool IsReady(string placementId)
        {
            return Host.AdsAvailable;
        }

        public static void Show()
        {
            Show(null, null);
        }

        /// <summary>Finished when Host.AdsAvailable, else Failed; the callback runs at once.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = Host.AdsAvailable ? ShowResult.Finished : ShowResult.Failed;
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(result);
            }
        }
    }
}
