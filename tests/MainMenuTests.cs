// Main menu (scene 0): each job through the example's scene and commands, then the rules it rests
// on. Dates are written in PlayerPrefs as the code stores them, to let days pass.
using System;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test starts scene 0 with Load and drives it through Run with text commands: "click
/// Type.Method arg" calls that handler, "wait s" advances time, "key k" presses a key, and "ads
/// on/off" sets ad availability. It then checks scene objects, PlayerPrefs keys and the Log, and
/// most tests end with AssertNoExceptions.
/// </summary>
public class MainMenuTests : GameTest
{
    /// <summary>Quits as the example's quit does, then starts again with the saved PlayerPrefs.</summary>
    void Restart()
    {
        // The quit runs first, then host, commands and scenes are reset before scene 0 loads
        // again. Nothing in this method clears PlayerPrefs, so the next start reads what the last
        // one saved.
        Host.ApplicationQuit();
        Host.Reset();
        Commands.Reset();
        Scenes.Register();
        Load(0);
    }

    /// <summary>
    /// These are read live on every use, so after a Restart they point at the new scene's
    /// instances, not the ones from before.
    /// </summary>
    static int Money => LevelClassUsable.instance.GameMoney;
    static PlayManager Play => PlayManager.instance;
    static int Pref(string key) => PlayerPrefs.GetInt(key);


    [Fact]
    public void FirstStartSetsDefaultsAndShowsHomeAndALaterStartKeepsTheMoney()
    {
        Load(0);
        // On a first start the price table and the 10000 starting money are written into
        // PlayerPrefs.
        Assert.Equal(GameData.BusPrices[2], Pref("BusPrice2"));
        Assert.Equal(10000, Pref("MyMoney"));
        Assert.True(Play.HomeGarage.activeSelf);
        Assert.Equal(0, UIAnimation.instance.screenNum);
        Assert.Equal("Welcome Guest", Play.PlayerNameText.text);
        Assert.Equal("10000", Play.GoldText.text);
        // Button index 1 is the 500-coin reward, as the reward ad theory below shows.
        Run("click UnityAdsExample.buttonIndexShow 1", "click UnityAdsExample.ShowRewardedAd");
        Restart();
        // 10000 + 500 = 10500 after the restart shows the first-start default of 10000 was not
        // written again over the saved money.
        Assert.Equal("10500", Play.GoldText.text);
        AssertNoExceptions();
    }


    [Fact]
    public void ConsentPromptShowsOnFirstStartAndTheChoiceIsStoredAndApplied()
    {
        Load(0);
        // With no stored choice yet, the consent prompt is open at start.
        Assert.True(Admob_Consent._Instance.concentPromptObj.activeSelf);
        // Choice 1 is stored as myconcent = 1 and grants consent, and the ad object is initialized
        // with it. Choice 2 below is stored as 2 and withdraws consent.
        Run("click Admob_Consent.SetGameConsent 1");
        Assert.Equal(1, Pref("myconcent"));
        Assert.True(Advertisements.Instance.UserConsent && Advertisements.Instance.Initialized);
        Run("click Admob_Consent.SetGameConsent 2");
        Assert.Equal(2, Pref("myconcent"));
        Assert.False(Advertisements.Instance.UserConsent);
        // After the restart the stored refusal is applied again, and the prompt stays closed
        // because a choice already exists.
        Restart();
        Assert.False(Advertisements.Instance.UserConsent);
        Assert.False(Admob_Consent._Instance.concentPromptObj.activeSelf);
        AssertNoExceptions();
    }

    [Fact]
    public void ConsentAndChartboostObjectsSurviveSceneLoadsOnce()
    {
        Load(0);
        Admob_Consent consent = Admob_Consent._Instance;
        // SceneTwo loads the shop and HomeCall returns to scene 0, whose scene name is "garage".
        // Each "wait 2" lets the load finish.
        Run("click PlayManager.SceneTwo", "wait 2", "click PlayManager.HomeCall", "wait 2");
        Assert.Equal("garage", SceneManager.GetActiveScene().name);
        // Exactly one consent object exists after the round trip, and it is the same instance as
        // before, so the return to scene 0 does not create a second one.
        Assert.Same(consent, Assert.Single(UnityEngine.Object.FindObjectsOfType<Admob_Consent>()));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<chart_Ads>());
        AssertNoExceptions();
    }


    [Fact]
    public void DailyRewardPaysTodaysCoinsOnceInAWindowKeptAcrossStarts()
    {
        Load(0);
        DailyOffer daily = Find<DailyOffer>();
        // On the first start only day 0's button can be pressed.
        Assert.True(daily.DayButton[0].interactable);
        Assert.DoesNotContain(daily.DayButton, b => b != daily.DayButton[0] && b.interactable);
        // The time left in the offer window reads just under a day, 23:59 with any seconds.
        Assert.Matches(@"^23:59:\d\d$", daily.OfferTime);
        string start = PlayerPrefs.GetString("START_Day");
        // The first visit to the shop saves the money anyway; the claim must be saved at the second.
        Run("click PlayManager.SceneTwo", "wait 2", "click PlayManager.HomeCall", "wait 2");
        // Claiming twice pays once: 10000 + 500 = 10500.
        Run("click DailyOffer.GetTodaysReward 0", "click DailyOffer.GetTodaysReward 0");
        Assert.Equal("10500", Play.GoldText.text);
        // The shop visit after the claim keeps 10500, so the claim was saved and was not undone by
        // the money the first shop visit saved.
        Run("click PlayManager.SceneTwo", "wait 2");
        Assert.Equal("10500", Play.GoldText.text);
        Restart();
        // A later start keeps the saved window start rather than opening a new window.
        Assert.Equal(start, PlayerPrefs.GetString("START_Day"));
        // Day 0 is already claimed in this window, so another claim leaves the money at 10500.
        Run("click DailyOffer.GetTodaysReward 0");
        Assert.Equal(10500, Money);
        AssertNoExceptions();
    }

    [Theory]
    [InlineData(1, 1000)]
    [InlineData(3, 3000)]
    public void ALaterDayEnablesItsButtonAndPaysOnceAfterTwoStartsOnTheFirstDay(int day, int coins)
    {
        Load(0);
        // Load and Restart make two starts on the first day before the date is moved.
        Restart();
        // The extra minute puts the window start just past the day boundary. For day = 3 the start
        // is 3 days and 1 minute ago, so 3 whole days have passed and only button 3 is enabled.
        PlayerPrefs.SetString("START_Day", DateTime.Now.AddDays(-day).AddMinutes(-1).ToString());
        Restart();
        DailyOffer daily = Find<DailyOffer>();
        for (int i = 0; i < daily.DayButton.Length; i++)
        {
            Assert.Equal(i == day, daily.DayButton[i].interactable);
        }
        // The second click must pay nothing. For day = 3 the money goes 10000 + 3000 = 13000.
        Run("click DailyOffer.GetTodaysReward " + day, "click DailyOffer.GetTodaysReward " + day);
        Assert.Equal(10000 + coins, Money);
        AssertNoExceptions();
    }

    [Fact]
    public void DailyRewardWindowResetsAfterSevenDays()
    {
        Load(0);
        // Day 0 is marked claimed, and the window start is put 7 days and a minute back.
        PlayerPrefs.SetInt("RewardPref0", 1);
        PlayerPrefs.SetString("START_Day", DateTime.Now.AddDays(-7).AddMinutes(-1).ToString());
        // The first start past seven days ends the window. No offer is live, both the availability
        // key and the claim mark are cleared, and every day button is off.
        Restart();
        DailyOffer daily = Find<DailyOffer>();
        Assert.False(daily.anyOffersCurrently);
        Assert.Equal(0, Pref("Reward_AVAIL") + Pref("RewardPref0"));
        Assert.DoesNotContain(daily.DayButton, b => b.interactable);
        // Only the next start opens a fresh window, with Reward_AVAIL set to 1.
        Restart();
        Assert.True(Find<DailyOffer>().anyOffersCurrently);
        Assert.Equal(1, Pref("Reward_AVAIL"));
        AssertNoExceptions();
    }

    [Fact]
    public void KeyTResetsTheLiveRewardWindowAndEndsTheOffer()
    {
        Load(0);
        // The T key ends both the daily reward window and the special offer at once, clearing both
        // availability keys and hiding the offer button.
        Run("key t");
        Assert.False(Find<DailyOffer>().anyOffersCurrently);
        Assert.Equal(0, Pref("Reward_AVAIL") + Pref("OFFER_AVAIL"));
        Assert.False(Play.SpacialOfferButton.activeSelf);
        AssertNoExceptions();
    }


    [Fact]
    public void SpecialOfferIsCreatedAndItsTimeLeftCountsDownOnBothTexts()
    {
        Load(0);
        // The first start picks the offer length in hours. It must be a multiple of 12 from 12 to
        // 72, and the value is passed as the failure message.
        int hours = Pref("OFFER_DUR");
        Assert.True(hours % 12 == 0 && hours >= 12 && hours <= 72, hours.ToString());
        Assert.True(Play.SpacialOfferButton.activeSelf);
        // The offer is set to 24 hours and started 2 h 30 min ago, so 24:00 - 2:30 = 21:30
        // remains. The timer has already ticked into 21:29 with some seconds.
        PlayerPrefs.SetInt("OFFER_DUR", 24);
        PlayerPrefs.SetString("OFFER_START", DateTime.Now.AddHours(-2).AddMinutes(-30).ToString());
        Restart();
        Assert.Matches(@"^21:29:\d\d$", Play.SpacialOfferTimer.text);
        // The menu button's timer and the RealTimeCounts text show the same time left.
        Assert.Equal(Find<RealTimeCounts>().offerTimeLeftText.text, Play.SpacialOfferTimer.text);
        AssertNoExceptions();
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SpecialOfferEndsOnceItsTimeHasPassed(bool duringPlay)
    {
        Load(0);
        // The offer started 2.5 hours ago. A 2-hour offer has already run out at start, while a
        // 24-hour offer is still live.
        PlayerPrefs.SetInt("OFFER_DUR", duringPlay ? 24 : 2);
        PlayerPrefs.SetString("OFFER_START", DateTime.Now.AddHours(-2.5).ToString());
        Restart();
        if (duringPlay)
        {
            // A live offer whose (inspector) duration is shorter than the time passed ends in Update.
            Assert.True(Play.SpacialOfferButton.activeSelf);
            // Cutting the live duration to 2 hours makes the 2.5 hours passed exceed it, so the
            // next frames end the offer.
            Find<RealTimeCounts>().offerDurationHours = 2;
            Run("wait 0.1");
        }
        Assert.False(Play.SpacialOfferButton.activeSelf);
        // Either way the button is hidden and OFFER_AVAIL is stored as 0.
        Assert.Equal(0, Pref("OFFER_AVAIL"));
        AssertNoExceptions();
    }


    [Fact]
    public void TaskAdsCompleteTaskTenWhichPaysOnceAndAnUnfinishedTaskPaysNothing()
    {
        Load(0);
        Run("click PlayManager.SceneTwo", "wait 2", "click PlayManager.HomeCall", "wait 2");
        // Task 10 is claimed before any of its three ads are watched, so it pays nothing and shows
        // (0/3).
        Run("click UIAnimation.TaskPanelM", "click DailyTaskManager.SelectTask 10", "click DailyTaskManager.TaskSelectClaim");
        DailyTaskManager tasks = DailyTaskManager.instance;
        Assert.Equal(10000, Money);
        Assert.Equal("(0/3)", tasks.ProgressText[10].text);
        // Each ad adds one to task 10's progress. Three ads fill it to (3/3) and enable Claim.
        Run("click DailyTaskManager.ShowAdsTask", "click DailyTaskManager.ShowAdsTask", "click DailyTaskManager.ShowAdsTask");
        Assert.Equal("(3/3)", tasks.ProgressText[10].text);
        Assert.True(tasks.ClaimButton.interactable);
        // Two claims pay the task reward once, and taskComplete10 goes to 2 with Claim disabled.
        // In the distance tests 1 marks a task done but not yet paid.
        Run("click DailyTaskManager.TaskSelectClaim", "click DailyTaskManager.TaskSelectClaim");
        Assert.Equal(10000 + GameData.TaskRewards[10], Money);
        Assert.Equal(2, Pref("taskComplete10"));
        Assert.False(tasks.ClaimButton.interactable);
        // After the shop load the money is unchanged, so the paid reward was saved.
        Run("click PlayManager.SceneTwo", "wait 2");
        Assert.Equal(10000 + GameData.TaskRewards[10], Money);
        AssertNoExceptions();
    }

    [Theory]
    [InlineData(0, "garage", -1)]
    [InlineData(3, "PlayOne", 5)]
    [InlineData(6, "Home", -1)]
    [InlineData(9, "Home", -1)]
    [InlineData(21, "PlayOne", 0)]
    public void GoOpensWhatTheTaskPointsAt(int task, string scene, int city)
    {
        Load(0);
        // Go on the selected task acts at once. Task 0 opens the career panel and stays in scene
        // 0, "garage", while the others load a scene after the wait.
        Run("click UIAnimation.TaskPanelM", "click DailyTaskManager.SelectTask " + task, "click DailyTaskManager.TaskSelectGo");
        if (task == 0)
        {
            Assert.True(UIAnimation.instance.CareerPanel.activeSelf);
        }
        Run("wait 2");
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        // Only task 6 starts free mode; every other task leaves IsFreeMode at 0.
        Assert.Equal(task == 6 ? 1 : 0, Pref("IsFreeMode"));
        // A city of -1 means the case does not check CityNumber. Task 3 must choose city 5 and
        // task 21 city 0.
        if (city >= 0)
        {
            Assert.Equal(city, Pref("CityNumber"));
        }
        AssertNoExceptions();
    }

    [Fact]
    public void UpgradingABusFullyCompletesTasksFiveAndNineEachPaidOnce()
    {
        Load(0);
        // The saved money is raised to 50000 and the restart loads it, so twelve upgrades can be
        // paid.
        Scenes.Data.Money.item = 50000;
        Restart();
        Run("click PlayManager.SceneTwo", "wait 2");
        foreach (string stat in new[] { "Steer", "Engine", "Speed", "Brake" })
        {
            // Each stat is raised three times, its last level. As the shop tests show, three
            // engine levels cost 3000, so four stats cost 12000.
            Run("click VehicleUpdates." + stat + "UP", "click VehicleUpdates." + stat + "UP", "click VehicleUpdates." + stat + "UP");
        }
        Assert.Equal(12000, Pref("UpgradeSpendCoin"));
        Run("click PlayManager.HomeCall", "wait 2", "click UIAnimation.TaskPanelM");
        // 12000 was spent, yet the progress reads (1000/1000), so the shown progress stops at the
        // target.
        Assert.Equal("(1000/1000)", DailyTaskManager.instance.ProgressText[9].text);
        Assert.Equal("(1/1)", DailyTaskManager.instance.ProgressText[5].text);
        // Task 9 is claimed twice and task 5 is selected and claimed twice; each must pay only
        // once.
        Run("click DailyTaskManager.SelectTask 9", "click DailyTaskManager.TaskSelectClaim", "click DailyTaskManager.TaskSelectClaim",
            "click DailyTaskManager.SelectTask 5", "click DailyTaskManager.TaskSelectClaim", "click DailyTaskManager.SelectTask 5",
            "click DailyTaskManager.TaskSelectClaim");
        // 50000 - 12000 = 38000, plus one reward each for tasks 9 and 5.
        Assert.Equal(38000 + GameData.TaskRewards[9] + GameData.TaskRewards[5], Money);
        AssertNoExceptions();
    }

    [Theory]
    [InlineData("distanceTravelled", 500 * 500f, 1)]
    [InlineData("FreemodeTotalDistance", 1000 * 500f, 6)]
    public void DistanceTasksCompleteFromTheSavedDistanceWhateverOtherTasksAreDone(string key, float units, int task)
    {
        // Both keys are written before Load, so the saved distance is there at start.
        // taskComplete4 = 1 marks another task done, to show the check does not depend on it.
        PlayerPrefs.SetFloat(key, units);
        PlayerPrefs.SetInt("taskComplete4", 1);
        Load(0);
        Run("click UIAnimation.TaskPanelM", "click DailyTaskManager.SelectTask " + task);
        // Just opening and selecting the task marks it done (1) from the saved distance alone.
        Assert.Equal(1, Pref("taskComplete" + task));
        AssertNoExceptions();
    }


    [Fact]
    public void StartupPopupShowsOnFirstAndEveryThirdStartAndEitherAnswerClosesIt()
    {
        Load(0);
        StartPromp popup = Find<StartPromp>();
        // On the first start the popup animation plays forward, and after 1.1 s the splash screen
        // is gone.
        Assert.Equal("forward", popup.start_popup.LastPlayed);
        Run("wait 1.1");
        Assert.False(popup.splashScreen.activeSelf);
        // No thanks plays the popup backwards and stores no startupoffer key.
        Run("click StartPromp.Nothanks");
        Assert.Equal("backwards", popup.start_popup.LastPlayed);
        Assert.False(PlayerPrefs.HasKey("startupoffer"));
        string[] shown = new string[3];
        for (int i = 0; i < 3; i++)
        {
            Restart();
            shown[i] = Find<StartPromp>().start_popup.LastPlayed;
        }
        // Over the next three starts only the third plays the popup; an empty LastPlayed means
        // nothing played. Counting the first start, it shows on starts 1 and 4.
        Assert.Equal(new[] { "", "", "forward" }, shown);
        // Yes plays it backwards too, but stores startupoffer = 1.
        Run("click StartPromp.Yes_sure");
        Assert.Equal("backwards", Find<StartPromp>().start_popup.LastPlayed);
        Assert.Equal(1, Pref("startupoffer"));
        AssertNoExceptions();
    }

    [Fact]
    public void SplashHidesAfterTenSecondsWithoutAds()
    {
        Load(0);
        // With no ads available the splash is still up at 5 s and is gone by 10.1 s.
        Host.AdsAvailable = false;
        Run("wait 5");
        Assert.True(Find<StartPromp>().splashScreen.activeSelf);
        Run("wait 5.1");
        Assert.False(Find<StartPromp>().splashScreen.activeSelf);
        AssertNoExceptions();
    }


    [Theory]
    [InlineData("GarageToStore", 1, "StorePanel")]
    [InlineData("GarageToSettings", 2, "HomeGarage")]
    [InlineData("GarageToCityMap", 3, "CityMapPanelCareer")]
    public void ExitPanelByButtonReturnsToTheScreenThatWasOpen(string open, int screen, string back)
    {
        Load(0);
        // Each case opens a screen from home: store = 1, settings = 2 and city map = 3 in
        // screenNum.
        Run("click UIAnimation." + open);
        Assert.Equal(screen, UIAnimation.instance.screenNum);
        Run("click UIAnimation.ExitOnButton");
        Assert.True(Play.ExitPanel.activeSelf);
        // Leaving the exit panel reopens the screen that was open. From settings the return goes
        // to the home garage panel.
        Run("click PlayManager.ExitToGame");
        Assert.False(Play.ExitPanel.activeSelf);
        // back must name a public PlayManager field holding a GameObject. GetField returns null
        // for any other name, and the GetValue call then throws.
        GameObject panel = (GameObject)typeof(PlayManager).GetField(back).GetValue(Play);
        Assert.True(panel.activeSelf, back);
        AssertNoExceptions();
    }

    [Fact]
    public void MenuPanelsOpenAndEscapeOpensTheExitPanelFromHome()
    {
        Load(0);
        Run("click UIAnimation.CareerPanelM");
        Assert.True(UIAnimation.instance.CareerPanel.activeSelf);
        Run("click UIAnimation.TaskPanelM");
        Assert.True(UIAnimation.instance.DTaskPanel.activeSelf);
        // Going back to the garage from the store and from settings, then pressing Escape on home,
        // opens the exit panel.
        Run("click UIAnimation.StoreToGarage", "click UIAnimation.GarageToSettings", "click UIAnimation.SettingsToGarage", "key escape");
        Assert.True(Play.ExitPanel.activeSelf);
        Run("click PlayManager.ExitToGame");
        Assert.True(Play.HomeGarage.activeSelf && !Play.ExitPanel.activeSelf);
        // InfoActive toggles the info panel: the first click shows it and the second hides it.
        Run("click UIAnimation.InfoActive");
        Assert.True(Play.InfoPanel.activeSelf);
        Run("click UIAnimation.InfoActive");
        Assert.False(Play.InfoPanel.activeSelf);
        AssertNoExceptions();
    }


    [Theory]
    [InlineData(13, 1)]
    [InlineData(14, 2)]
    [InlineData(15, 3)]
    public void ControlChoiceIsStoredAndShownAgainAtTheNextStart(int panel, int controls)
    {
        Load(0);
        // The default control scheme is 2, touch, and only its marker is shown.
        Assert.Equal(2, Pref("ControlsSet"));
        Assert.True(Play.TouchOn.activeSelf && !Play.SteerOn.activeSelf && !Play.AccelerometerOn.activeSelf);
        // Settings panel 13 picks steer (1), 14 touch (2) and 15 accelerometer (3). The choice is
        // stored and shown again after the restart.
        Run("click PlayManager.PanelSettings " + panel);
        Restart();
        Assert.Equal(controls, Pref("ControlsSet"));
        // Comparing the two bool arrays checks that exactly the chosen marker is on and the other
        // two are off.
        Assert.Equal(new[] { controls == 1, controls == 2, controls == 3 },
            new[] { Play.SteerOn.activeSelf, Play.TouchOn.activeSelf, Play.AccelerometerOn.activeSelf });
        AssertNoExceptions();
    }


    [Fact]
    public void FreeModeStartStoresTheModeChoosesACityAndOpensTheShop()
    {
        Load(0);
        // Free mode loads the shop scene, "Home", with IsFreeMode = 1 and a random CityNumber.
        // InRange accepts 0 and 6 as well.
        Run("click PlayManager.freeModePlayCall", "wait 2");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Pref("IsFreeMode"));
        Assert.InRange(Pref("CityNumber"), 0, 6);
        AssertNoExceptions();
    }


    [Theory]
    [InlineData(0, true, 200)]
    [InlineData(1, true, 500)]
    [InlineData(1, false, 0)]
    public void RewardAdPaysItsCoinsOrShowsTheFailurePanel(int button, bool ads, int coins)
    {
        Load(0);
        // Reward button 0 pays 200 and button 1 pays 500. With ads off nothing is paid and the
        // failure panel opens instead.
        Run("ads " + (ads ? "on" : "off"), "click UnityAdsExample.buttonIndexShow " + button, "click UnityAdsExample.ShowRewardedAd");
        // The coins reach both the saved MyMoney and the gold text.
        Assert.Equal(10000 + coins, Pref("MyMoney"));
        Assert.Equal((10000 + coins).ToString(), Play.GoldText.text);
        Assert.Equal(!ads, UIAnimation.instance.UnityAdFailedPanel.activeSelf);
        AssertNoExceptions();
    }

    [Theory]
    [InlineData(null, true, true)]
    [InlineData("AdRemove", false, true)]
    [InlineData("OfferPromp", true, false)]
    public void InterstitialsShowUnlessAdsWereRemovedOrTheOfferBought(string key, bool admob, bool chartboost)
    {
        if (key != null)
        {
            // The key is set before Load so the ad objects read it at start. AdRemove stops only
            // the Admob_Consent interstitial, and OfferPromp stops only the chart_Ads one.
            PlayerPrefs.SetInt(key, 1);
        }
        Load(0);
        Run("click Admob_Consent.showAds", "click chart_Ads.ShowAds");
        Assert.Equal(admob, Log.Contains("Interstitial shown"));
        Assert.Equal(chartboost, Log.Contains("Chartboost interstitial shown at Default"));
        AssertNoExceptions();
    }


    [Fact]
    public void ResetQuitAndLinks()
    {
        Load(0);
        // A reward and the startup offer answer change the saved data first, so the reset has
        // something to undo. It restores 10000 money and removes startupoffer.
        Run("click UnityAdsExample.ShowRewardedAd", "click StartPromp.Yes_sure", "click PlayManager.ResetSaveData");
        Assert.Equal(10000, Pref("MyMoney"));
        Assert.False(PlayerPrefs.HasKey("startupoffer"));
        // MoreGames opens the address passed to it, while Gamelink opens a fixed store address.
        Run("click PlayManager.MoreGames https://example.org/games");
        Assert.Equal("https://example.org/games", Host.LastUrl);
        Run("click PlayManager.Gamelink");
        Assert.StartsWith("https://play.google.com/", Host.LastUrl);
        Run("click PlayManager.QuitGame");
        Assert.True(Host.QuitRequested);
        AssertNoExceptions();
    }
}
