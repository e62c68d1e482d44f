/*
 * Drives the startup popup and splash screen in the Home and garage scenes. On Start it plays the
 * popup tween according to a counter stored under "2ndstartpopup", which cycles so the popup plays
 * only when the key is missing or 0. In garage this check runs once per session, guarded by
 * Admob_Consent's startupAdShown flag. Update hides the splash every ten seconds, and a coroutine
 * can hide it earlier once an interstitial is available. The button handlers play the popup
 * backwards, and one of them records "startupoffer".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class StartPromp : MonoBehaviour
{
    public DOTweenAnimation start_popup;

    /// <summary>
    /// Static flag set by the popup buttons; Update clears it on the next frame, and
    /// CheckStartUpGarage also resets it.
    /// </summary>
    public static bool startup;
    public GameObject splashScreen;
    private int popupCount;
    /// <summary>
    /// Seconds left before Update hides the splash; it is reset to 10 after each hide, so the hide
    /// repeats every ten seconds.
    /// </summary>
    float timer = 10;

    public bool UseFreeCoinPrompt = true;

    private void Start()
    {
        if (SceneManager.GetActiveScene().name == "Home")
        {
            if (UseFreeCoinPrompt)
            {
                CheckStartUpHome();
            }
            // Without the free-coin prompt the popup object is only enabled here; the counter
            // logic can then run through PopUpCheck.
            if (!UseFreeCoinPrompt)
            {

                if (!start_popup.gameObject.activeInHierarchy)
                {
                    start_popup.gameObject.SetActive(true);
                }


            }

        }

        if (SceneManager.GetActiveScene().name == "garage")
        {
            CheckStartUpGarage();
        }
    }


    private void Update()
    {
        if (startup)
        {
            startup = false;
        }

        if (timer >= 0)
        {
            timer -= Time.deltaTime;
        }

        if (timer <= 0)
        {

            splashScreen.SetActive(false);
            timer = 10;

        }
    }

    IEnumerator InterstatialCheck()
    {
        // Waits one second and checks a single time; if no interstitial is ready yet, the splash
        // is left for the Update timer.
        yield return new WaitForSeconds(1f);

        if (Advertisements.Instance.IsInterstitialAvailable())
        {

            if (splashScreen != null)
            {
                splashScreen.SetActive(false);
            }



            StopCoroutine("InterstatialCheck");
        }
    }


    void CheckStartUpHome()
    {
        if (!PlayerPrefs.HasKey("2ndstartpopup"))
        {
            start_popup.DORestart();
            start_popup.DOPlayForward();
            PlayerPrefs.SetInt("2ndstartpopup", 1);
        }
        else
        {
            if (PlayerPrefs.GetInt("2ndstartpopup") == (0))
            {
                start_popup.DORestart();
                start_popup.DOPlayForward();
                PlayerPrefs.SetInt("2ndstartpopup", 1);
            }
            else
            {
                // Counter trace: missing or 0 plays the popup and stores 1; on later visits 1
                // becomes 2, then 2 becomes 3, which is reset to 0, so the popup plays on every
                // third visit.
                popupCount = PlayerPrefs.GetInt("2ndstartpopup");
                popupCount = popupCount + 1;
                PlayerPrefs.SetInt("2ndstartpopup", popupCount);
                if (PlayerPrefs.GetInt("2ndstartpopup") > 2)
                {
                    PlayerPrefs.SetInt("2ndstartpopup", 0);
                }
            }
        }
    }
    void CheckStartUpGarage()
    {

        // Needs Admob_Consent._Instance to exist; because that object persists, the counter runs
        // only on the first garage load of a session, and later loads just hide the splash.
        if (!Admob_Consent._Instance.startupAdShown)
        {
            if (!PlayerPrefs.HasKey("2ndstartpopup"))
            {
               start_popup.DORestart();
                start_popup.DOPlayForward();
                PlayerPrefs.SetInt("2ndstartpopup", 1);
            }
            else
            {
                if (PlayerPrefs.GetInt("2ndstartpopup") == (0))
                {
                    start_popup.DORestart();
                    start_popup.DOPlayForward();
                    PlayerPrefs.SetInt("2ndstartpopup", 1);
                }
                else
                {
                    popupCount = PlayerPrefs.GetInt("2ndstartpopup");
                    popupCount = popupCount + 1;
                    PlayerPrefs.SetInt("2ndstartpopup", popupCount);
                    if (PlayerPrefs.GetInt("2ndstartpopup") > 2)
                    {
                        PlayerPrefs.SetInt("2ndstartpopup", 0);
                    }
                }
            }
               Admob_Consent._Instance.startupAdShown = true;
        }
        else
        {
            splashScreen.SetActive(false);
        }

        startup = false;


        // Started by name on both branches, which lets the coroutine stop itself with the same
        // name.
        StartCoroutine("InterstatialCheck");


   



    }

    /// <summary>
    /// Does nothing when UseFreeCoinPrompt is true, because Start has already run the counter in
    /// that case.
    /// </summary>
    public void PopUpCheck()
    {
        if (!UseFreeCoinPrompt)
        {
            CheckStartUpHome();
        }

    }


    public void Nothanks()
    {
        startup = true;
        start_popup.DOPlayBackwards();
       

    }
    public void Yes_sure()
    {

        // The startupoffer key written here is read by UnityAdsExample after a finished rewarded
        // ad.
        startup = true;
        PlayerPrefs.SetInt("startupoffer", 1);

        start_popup.DOPlayBackwards();


    }


}
