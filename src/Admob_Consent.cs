/*
 * Keeps a single persistent object that reads a stored consent choice from PlayerPrefs at start,
 * shows the consent prompt when none is stored or it is 0, and passes the choice to Advertisements
 * before initializing it. SetGameConsent stores a new choice (1 for values 0 or 1, otherwise 2)
 * and applies it the same way. showAds shows an interstitial unless AdRemove is 1.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;

public class Admob_Consent : MonoBehaviour
{
    private string consent;
    private int storedConsent;

    public enum GDPRConsent
    {
        Unset,
        Accept,
        Deny
    }

    public GameObject concentPromptObj;

    /// <summary>
    /// Holds the first instance to run Awake; StartPromp reads its startupAdShown flag, which
    /// survives scene loads because the object is kept with DontDestroyOnLoad.
    /// </summary>
    public static Admob_Consent _Instance;
     public bool startupAdShown;
    private void Awake()
    {
        startupAdShown = false;
        // A later copy arriving with a new scene destroys its whole GameObject at once, so only
        // the first instance's state is kept.
        if (_Instance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            _Instance = this;
        }

    }

    private void Start()
    {
      

        // GetInt returns 0 when the key is missing, so a first run reads 0 here and takes the
        // accepting branch below, as does a stored 1; only a stored 2 sets consent to false.
        storedConsent = PlayerPrefs.GetInt("myconcent");

        if (!PlayerPrefs.HasKey("myconcent"))
        {
            concentPromptObj.SetActive(true);
        }
        else
        {
            if (PlayerPrefs.GetInt("myconcent") == (0))
            {
                concentPromptObj.SetActive(true);
            }
        }
        if (storedConsent == 0 || storedConsent == 1)
        {
            consent = "0";
            Advertisements.Instance.SetUserConsent(true);
        }
        else
        {
            consent = "1";
            Advertisements.Instance.SetUserConsent(false);
        }
        if (Advertisements.Instance.UserConsentWasSet())
        {
            Advertisements.Instance.Initialize();
        }
        else
        {
            Advertisements.Instance.Initialize();
        }
        
    }

    public void SetGameConsent(int value)
    {
        // Example: value 1 stores 1 and passes true; value 2 stores 2 and passes false, and Start
        // reads that stored number on later runs.
        if (value == 0 || value == 1)
        {
            consent = "0";
            PlayerPrefs.SetInt("myconcent",1);
            Advertisements.Instance.SetUserConsent(true);
        }
        else
        {
            consent = "1";
            PlayerPrefs.SetInt("myconcent",2);
            Advertisements.Instance.SetUserConsent(false);
        }

        if (Advertisements.Instance.UserConsentWasSet())
        {
            Advertisements.Instance.Initialize();
        }
        else
        {
            Advertisements.Instance.Initialize();
        }

    }
    public void showAds()
    {

        // Exceptions from the ad calls are caught and logged, so a failed show does not stop the
        // caller.
        try
        {
            if (PlayerPrefs.GetInt("AdRemove") == 1)
            {
                return;
            }
            else
            {
                print("Admob Call....");
                if (Advertisements.Instance.IsInterstitialAvailable())
                {
                    Advertisements.Instance.ShowInterstitial(InterstitialClosed);
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("log " + e);
        }
    }

    /// <summary>
    /// Callback passed to ShowInterstitial; it only logs, and only when the Advertisements debug
    /// flag is on.
    /// </summary>
    void InterstitialClosed()
    {
        if (Advertisements.Instance.debug)
        {
            Debug.Log("Interstitial closed -> Resume Game ");
            MobileAds.ScreenWriter.Write("Interstitial closed -> Resume Game ");
        }
    }
}
