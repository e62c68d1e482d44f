// Stand-in for the Chartboost SDK: interstitial ads. An ad is there while Host.AdsAvailable is
// true, and showing one shows it at once (a line on the host's output) and it is watched to the end.
using UnityEngine;

namespace ChartboostSDK
{
    public static class Chartboost
    {
        public static void setAutoCacheAds(bool autoCacheAds)
        {
        }

        public static void cacheInterstitial(CBLocation location)
        {
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return Host.AdsAvailable;
        }

        public static void showInterstitial(CBLocation location)
        {
            if (Host.AdsAvailable)
            {
                Host.Output("Chartboost interstitial shown at " + location);
            }
        }
    }
}
