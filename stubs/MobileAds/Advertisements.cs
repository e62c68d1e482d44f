// Stand-in for the mobile-ads wrapper's Advertisements (global namespace): keeps the user's ad
// consent and shows interstitials. An ad is there while Host.AdsAvailable is true; showing one
// shows it at once (a line on the host's output), and it is watched to the end.
using UnityEngine;
using UnityEngine.Events;

public class Advertisements
{
    static Advertisements instance;

    public static Advertisements Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Advertisements();
            }
            return instance;
        }
    }

    public bool debug;
    public bool Initialized { get; private set; }
    public bool UserConsent { get; private set; }
    bool consentSet;

    public void Initialize()
    {
        Initialized = true;
    }

    public void SetUserConsent(bool accept)
    {
        UserConsent = accept;
        consentSet = true;
    }

    public bool UserConsentWasSet()
    {
        return consentSet;
    }

    public bool IsInterstitialAvailable()
    {
        return Host.AdsAvailable;
    }

    public void ShowInterstitial(UnityAction interstitialClosed)
    {
        if (Host.AdsAvailable)
        {
            Host.Output("Interstitial shown");
            if (interstitialClosed != null)
            {
                interstitialClosed();
            }
        }
    }
}
