/*
 * Keeps one persistent Chartboost wrapper that turns on auto caching and caches a default
 * interstitial at start. ShowAds shows the cached interstitial when one is ready and otherwise
 * requests a new cache; it does nothing when OfferPromp is 1.
 */
using UnityEngine;
using ChartboostSDK;
using System;

public class chart_Ads : MonoBehaviour {

    public static chart_Ads chart_AdsInstance;

    private void Awake()
    {
        // Later copies are destroyed at once, so only the first instance persists across scenes.
        if (chart_AdsInstance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            chart_AdsInstance = this;
        }

    }


    void Start () {
        Chartboost.setAutoCacheAds(true);
        Chartboost.cacheInterstitial(CBLocation.Default);
    }


    public void ShowAds()
    {
        if (PlayerPrefs.GetInt("OfferPromp") == 1)
        {
            return;
        }
        else
        {
            try
            {
                if (debugOn)
                    print("chartboost");
                if (Chartboost.hasInterstitial(CBLocation.Default))
                {


                    Chartboost.showInterstitial(CBLocation.Default);
                }


                else
                {
                    // The missed show is not retried; a later ShowAds call can show the newly
                    // cached ad.
                    Chartboost.cacheInterstitial(CBLocation.Default);
                }
            }
            catch (Exception e)
            {
                Debug.Log("log " + e);
            }
        }
       



    }

    public bool debugOn = false;
}
