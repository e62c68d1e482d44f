/*
 * Shows Unity Ads videos and grants rewards when a rewarded video finishes. A UI button first
 * calls buttonIndexShow to store its index under "btnindex"; ShowRewardedAd then shows the
 * "rewardedVideo" placement with HandleShowResult as the callback. HandleShowResult reads the
 * stored index to pick the reward: coins, restored goods health, an extra timer minute, a doubled
 * delivery reward, a fuel refill, a daily task count or a free-mode claim. After any finished ad
 * the gold text is refreshed and the data saved. PlayManager.AdAvailable records whether an ad was
 * ready.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System;

public class UnityAdsExample : MonoBehaviour
{

    private int totalCash;
    public static bool iscontinueads;
    public int buttonIndex;


    public void ShowRewardedAd()
    {
        // If the placement is not ready, the failure UI is shown instead and no callback follows.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            PlayManager.instance.AdAvailable = true;
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            PlayManager.instance.AdAvailable = false;
            UIAnimation.instance.AdFailed(true);
        }
    }

    public void SkipableVideo()
    {
        try
        {
            if (PlayerPrefs.GetInt("AdRemove") == 0)
            {
                if (Advertisement.IsReady())
                {
                    PlayManager.instance.AdAvailable = true;
                    // Shows the default placement without a result callback, so this path grants
                    // no reward; it runs only when AdRemove is 0, which includes a missing key.
                    Advertisement.Show();
                }
                else
                {
                    PlayManager.instance.AdAvailable = false;
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("log " + e);
        }
    }

    public void buttonIndexShow(int index)
    {
        buttonIndex = index;
        // HandleShowResult reads the index back from PlayerPrefs rather than from buttonIndex, so
        // the last index stored by any instance decides the reward.
        PlayerPrefs.SetInt("btnindex", index);
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                if (PlayerPrefs.GetInt("startupoffer") == 1)
                {
                }

                // Indices 0 and 1 add 200 and 500 to GameMoney and copy it into Gold; an index
                // outside 0 to 9 grants nothing but still reaches the shared refresh and save
                // below.
                if (PlayerPrefs.GetInt("btnindex") == 0)
                {
                    LevelClassUsable.instance.GameMoney = LevelClassUsable.instance.GameMoney + 200;
                    PlayManager.instance.Gold = LevelClassUsable.instance.GameMoney;
                }
                else if (PlayerPrefs.GetInt("btnindex") == 1)
                {
                    LevelClassUsable.instance.GameMoney = LevelClassUsable.instance.GameMoney + 500 ;
                    PlayManager.instance.Gold = LevelClassUsable.instance.GameMoney;
                }
                else if (PlayerPrefs.GetInt("btnindex") == 2)
                {
                    // Index 2 sets the goods damage slider to half its maximum, hides the health
                    // ad panel and returns to play.
                    PlayManager.instance.GoodsDamageSlider.value = PlayManager.instance.GoodsDamageSlider.maxValue / 2;
                    PlayManager.instance.HealthAdPanel.SetActive(false);
                    PlayManager.instance.HidePlayPanel(true);
                    PlayManager.instance.ExitToGame();
                }
                else if (PlayerPrefs.GetInt("btnindex") == 3)
                {
                   
                        // Adds one minute to the timer.
                        TImerScript.instance.minutes = TImerScript.instance.minutes + 1;
                        TImerScript.instance.startCounter = true;
                    PlayManager.instance.TimeAdPanel.SetActive(false);
                    PlayManager.instance.HidePlayPanel(true);
                    PlayManager.instance.ExitToGame();
                }
                else if (PlayerPrefs.GetInt("btnindex") == 4)
                {
                    PlayManager.instance.DoubleClaim.interactable = false;
                    PlayManager.instance.DoubleClaimPanel.SetActive(true);
                    // Index 4 adds the current delivery reward to Gold once more, doubles it in
                    // place, then copies Gold into Money and saves. Example: a reward of 150 adds
                    // 150 to Gold and leaves _rewards at 300.
                    int reward = int.Parse(NewDropPoint.instance._toRb._rewards.ToString());
                    PlayManager.instance.Gold = PlayManager.instance.Gold + reward;
                    NewDropPoint.instance._toRb._rewards = NewDropPoint.instance._toRb._rewards * 2;
                    LevelClassUsable.instance.Money.item = PlayManager.instance.Gold;
                    LevelClassUsable.instance.SaveData();
                }
                else if (PlayerPrefs.GetInt("btnindex") == 5)
                {
                    // Index 5 restores normal time scale before the fuel calls; index 7 does the
                    // same refill without calling PatrolPump(false).
                    Time.timeScale = 1;
                    FuelSystem.instance.PatrolPump(false);
                    FuelSystem.instance.FillFuelByAD();
                    FuelSystem.instance.EmptyFuelPrompt(false);
                }
                else if (PlayerPrefs.GetInt("btnindex") == 6)
                {
                    PlayManager.instance.DoubleClaimFreeMode.interactable = false;
                    PlayManager.instance.DoubleClaimPanelFreeMode.SetActive(true);                
                }
                else if (PlayerPrefs.GetInt("btnindex") == 7)
                {
                    FuelSystem.instance.FillFuelByAD();
                    Time.timeScale = 1;
                    FuelSystem.instance.EmptyFuelPrompt(false);
                    
                }
                else if (PlayerPrefs.GetInt("btnindex") == 8)
                {  
                    // Index 8 increments the stored TaskAdCount and mirrors the new value in
                    // DailyTaskManager.adcount.
                    DailyTaskManager.instance.adcount = PlayerPrefs.GetInt("TaskAdCount") + 1;
                    PlayerPrefs.SetInt("TaskAdCount", DailyTaskManager.instance.adcount);
                    DailyTaskManager.instance.ShowAdIcon();
                }
                else if (PlayerPrefs.GetInt("btnindex") == 9)
                {
                   PlayManager.instance.FreeModeCompleteClaim();
                }
                // Runs after every finished ad, so the gold text and the save reflect whatever
                // reward branch ran above.
                PlayManager.instance.GoldText.text = PlayManager.instance.Gold.ToString();
                PlayManager.instance.MoneyValueUpdate();
                LevelClassUsable.instance.SaveData();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            // A skipped ad grants nothing; a failed one also shows the failure UI.
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                UIAnimation.instance.AdFailed(true); ; break;
        }
    }

    public void ContinueLevel(bool isContinueBtn)
    {
        // Only stores the flag in a static field; nothing in this class reads it.
        iscontinueads = isContinueBtn;
    }

    public void FreeCashMenu()
    {

        // Checks NoAds, a different key from the AdRemove key checked in SkipableVideo.
        if (PlayerPrefs.GetInt("NoAds") == 1)
        {
            return;
        }
        ShowRewardedAd();

    }
}
