// Stand-in for Audience Network's InterstitialAdTest: shows a full-screen ad. An ad is there while
// Host.AdsAvailable is true; it is shown at once (a line on the host's output) and watched to the
// end. ShownCount counts the ads shown.
using UnityEngine;

public class InterstitialAdTest : MonoBehaviour
{
    public int ShownCount;

    public void ShowInterstitial()
    {
        if (Host.AdsAvailable)
        {
            ShownCount++;
            Host.Output("Audience Network interstitial shown");
        }
        else
        {
            Host.Output("Audience Network interstitial not loaded");
        }
    }
}
