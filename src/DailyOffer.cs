/*
 * Runs a multi-day login reward stored in PlayerPrefs. On Start, CheckReward either reloads a
 * saved start time (when Reward_AVAIL is 1) or records now as a new start. Each Update then turns
 * the time since that start into a day index and an hh:mm:ss countdown string. The first frame
 * with an active offer prepares that day's claim key and enables that day's button, and it clears
 * all state once eight or more days have passed. Claims go through GetTodaysReward, which marks a
 * day's key and adds coins through LevelClassUsable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class DailyOffer : MonoBehaviour
{
    [Header("UI Values")]
    public string RealTime;
    public string OfferTime;
    public string GameCountDown;
    public string StartDay;

    [Header("Show Prompt")]
    public bool IsPromptOpen;
    public GameObject RewardPanel;

    [Header("Daily Values")]
    public DateTime RewardStartTime;
    /// <summary>
    /// RewardDayDiffrence is the number of whole days elapsed, and RewardDay is that number plus
    /// one.
    /// </summary>
    public int RewardDay;
    public int RewardDayDiffrence;
    /// <summary>
    /// Gates CalculateCurrentTime and the T-key reset. CheckReward and StartReward set it, and
    /// ResetReward clears it.
    /// </summary>
    public bool anyOffersCurrently;

    /// <summary>
    /// Hours the countdown starts from. It is saved as Reward_Hour when an offer starts, and a
    /// found offer overwrites it with the saved value.
    /// </summary>
    public int offerDurationHours = 24;
    /// <summary>
    /// Scratch PlayerPrefs key name. ResetReward, ToDaysReward and GetTodaysReward each rewrite it
    /// as RewardPref plus a day index.
    /// </summary>
    public string RewardSave = "RewardPref";


    [Tooltip("Current Time Calculation")]
    [Header("Time Values")]
    [Space(5)]
    public int hr;
    public int mi;
    public int se;

    [Space(5)]
    public DateTime newTime;//Given Current Time
    public TimeSpan difference;
    public int DailyHours;

    [Space(5)]
    public string mins = "";
    public string hrs = "";
    public string secs = "";

    [Space(5)]
    public bool CheckRewardDay = true;//Only Use When You Have Any Reward Features in Game
    public bool UseReward = true;//All Functions Will Trigger Only When it is True
    /// <summary>
    /// Set by the first CalculateCurrentTime frame that has an offer, so the day setup there runs
    /// once per component lifetime.
    /// </summary>
    public bool CheckOnceOnStart;
    public bool TimeDirection = true;
    [Header("Editor Only - False")]
    public string newTimeString;
    public string differenceString;
    public bool DebugOn;

    [Header("Binding Days")]
    public int maxDaysReward = 7;
    [Header("UI Component")]
    public Button[] DayButton;
    private DateTime addtime;
    private void Start()
    {

        // Start, FixedUpdate and Update all require both flags. With either flag off, only the
        // public methods do anything.
        if (UseReward && CheckRewardDay)
        {
            CheckReward();

        }

    }
    private void FixedUpdate()
    {
        if (UseReward && CheckRewardDay)
        {
            RealTime = Time.realtimeSinceStartup.ToString();
        }
    }
    private void Update()
    {
        if (UseReward && CheckRewardDay)
        {
            // T clears the running offer. Only CheckReward starts an offer, so after this no new
            // one begins until the next Start.
            if (Input.GetKeyDown(KeyCode.T))
            {
                if (anyOffersCurrently)
                {
                    ResetReward();

                }
                else
                {
                    if (DebugOn)
                    {
                        Debug.Log("NO OFFERS TO Reset!");

                    }
                }
            }
            // Called every frame, but it returns at once when no offer is active.
            CalculateCurrentTime();
        }
    }

    private void CheckReward()
    {
        // A missing key reads as 0 from GetInt, so a first run takes the StartReward path.
        if (PlayerPrefs.GetInt("Reward_AVAIL") == 1)
        {
            anyOffersCurrently = true;
            CheckForLastOffer();
            return;
        }

        StartReward();

    }
    private void CalculateCurrentTime()
    {
        if (!anyOffersCurrently)
        {
            return;
        }
        newTime = System.DateTime.Now;
        difference = newTime.Subtract(RewardStartTime);

        newTimeString = newTime.ToString();
        differenceString = difference.ToString();
        DailyHours = difference.Hours;
        RewardDayDiffrence = difference.Days;
        // Example: an offer started 2 days, 3 h, 15 m and 40 s ago gives RewardDayDiffrence 2 and
        // RewardDay 3.
        RewardDay = RewardDayDiffrence + 1;

        if (TimeDirection)
        {
            // TimeSpan.Hours runs from 0 to 23, so with the default 24 hr counts from 23 down to 0
            // within each day. In the example, hr = 24 - 3 - 1 = 20.
            hr = offerDurationHours - difference.Hours - 1;
        }
        else
        {
            hr = offerDurationHours - difference.Hours - 1;
        }
        hrs = "";
        // Subtracting from 59 makes minutes and seconds count down. In the example, mi = 59 - 15 =
        // 44 and se = 59 - 40 = 19, giving OfferTime 20:44:19.
        mi = 59 - difference.Minutes;
        mins = "";
        se = 59 - difference.Seconds;
        secs = "";

        // Values under 10 get a leading zero so each part shows two digits; for example, 7 becomes
        // 07.
        if (hr >= 10)
        {
            hrs = hr.ToString();
        }
        else
        {
            hrs = "0" + hr.ToString();
        }
        if (mi >= 10)
        {
            mins = mi.ToString();
        }
        else
        {
            mins = "0" + mi.ToString();
        }
        if (se >= 10)
        {
            secs = se.ToString();
        }
        else
        {
            secs = "0" + se.ToString();
        }
        OfferTime = hrs + ":" + mins + ":" + secs;

        // Runs once per component. After a reset on day 8 or later, anyOffersCurrently is false
        // and every later call returns early.
        if (!CheckOnceOnStart)
        {
            CheckOnceOnStart = true;
            Debug.Log("Day = " + (RewardDay + 1));
            ToDaysReward();
            ActiveDay();
            if (RewardDay >= 8)
            {
                ResetReward();
            }
        }
    }
    #region Offer/ Reward Calculation
    private void CheckForLastOffer()
    {
        if (DebugOn)
        {
            Debug.Log("Found an old offer!");

        }
        // Reloads the duration saved with the offer so the countdown uses the same length.
        offerDurationHours = PlayerPrefs.GetInt("Reward_Hour");
        StartDay = PlayerPrefs.GetString("START_Day");
        // START_Day is written with DateTime.ToString and parsed with Convert.ToDateTime, and both
        // use the current culture's format.
        RewardStartTime = Convert.ToDateTime(StartDay);

        newTime = System.DateTime.Now;
        difference = newTime.Subtract(RewardStartTime);
    }
    private void StartReward()
    {
        // The guard keeps an existing start time from being overwritten.
        if (!anyOffersCurrently)
        {
            anyOffersCurrently = true;
            RewardStartTime = System.DateTime.Now;
            PlayerPrefs.SetString("START_Day", RewardStartTime.ToString());
            if (DebugOn)
            {
                Debug.Log("Created a new offer at : " + RewardStartTime);

            }
            // Saving these makes the next launch take the CheckForLastOffer path instead of
            // starting a new offer.
            PlayerPrefs.SetInt("Reward_AVAIL", 1);
            PlayerPrefs.SetInt("Reward_Hour", offerDurationHours);
        }
    }
    #endregion
    public void DayAdd()
    {

    }
    #region Reward Initialiser

    public void ResetReward()
    {
        // Clearing both the runtime flag and Reward_AVAIL makes the next Start record a fresh
        // start time. Zeroing the day keys lets each day be paid again.
        anyOffersCurrently = false;
        RewardDay = 0;
        PlayerPrefs.SetInt("RewardDay_Pref", 0);
        PlayerPrefs.SetInt("Reward_AVAIL", 0);
        for (int day = 0; day < maxDaysReward; day++)
        {
            RewardSave = "RewardPref" + day;
            PlayerPrefs.SetInt(RewardSave, 0);
        }
    }
    public void RewardPanelActive(bool Active)
    {
        // IsPromptOpen matches the panel's state only when the panel is changed through this
        // method.
        IsPromptOpen = Active;
        RewardPanel.SetActive(Active);
    }
    #endregion
    /// <summary>
    /// Uses the key RewardPref plus RewardDay. A missing key is created as 0; a stored value is
    /// left alone, so only GetTodaysReward marks a day as taken.
    /// </summary>
    public void ToDaysReward()
    {
        if (DebugOn)
        {
            Debug.Log("Day = " + (RewardDay + 1));

        }
        RewardSave = "RewardPref" + RewardDay;
        if (!PlayerPrefs.HasKey(RewardSave))
        {
            PlayerPrefs.SetInt(RewardSave, 0);
        }

    }
    /// <summary>
    /// A day already marked 1 returns before paying. A missing key or a 0 is marked 1 and falls
    /// through to the payout.
    /// </summary>
    public void GetTodaysReward(int day)
    {
        RewardSave = "RewardPref" + day;

        if (PlayerPrefs.HasKey(RewardSave))
        {
            if (PlayerPrefs.GetInt(RewardSave) == 0)
            {
                PlayerPrefs.SetInt(RewardSave, 1);

            }
            else
            {
                return;

            }
        }
        else
        {
            PlayerPrefs.SetInt(RewardSave, 1);
        }
        // Payout by day index: 0 pays 500, 1 pays 1000, 2 pays 2500, then each day adds 500 more,
        // up to 5000 for day 7. Any other index stays marked but pays nothing.
        switch (day)
        {
            case 0:
                LevelClassUsable.instance.GameMoney = LevelClassUsable.instance.GameMoney + 500;

                break;
            case 1:
                LevelClassUsable.instance.GameMoney = LevelClassUsable.instance.GameMoney + 1000;

                break;
            case 2:
                LevelClassUsable.instance.GameMoney = LevelClassUsable.instance.GameMoney + 2500;

                break;
            case 3:
                LevelClassUsable.instance.GameMoney = LevelClassUsable.instance.GameMoney + 3000;

                break;
            case 4:
                LevelClassUsable.instance.GameMoney = LevelClassUsable.instance.GameMoney + 3500;

                break;
            case 5:
                LevelClassUsable.instance.GameMoney = LevelClassUsable.instance.GameMoney + 4000;

                break;
            case 6:
                LevelClassUsable.instance.GameMoney = LevelClassUsable.instance.GameMoney + 4500;

                break;
            case 7:
                LevelClassUsable.instance.GameMoney = LevelClassUsable.instance.GameMoney + 5000;
                break;
        }
        // Saves the new balance before PlayManager.GetGold runs.
        LevelClassUsable.instance.SaveData();
        PlayManager.instance.GetGold();
    }

    public void ActiveDay()
    {
        // Passes the zero-based elapsed day count, so the first day enables DayButton[0].
        ActiveDay(RewardDayDiffrence);
    }
    public void ActiveDay(int day)
    {
        // Every button is disabled first, so a day past the end of the array leaves none enabled.
        foreach (Button button in DayButton)
        {
            button.interactable = false;
        }
        if (day < DayButton.Length)
        {
            DayButton[day].interactable = true;
        }
    }
    public void AddDaysToReward()
    {
        Debug.Log("Added Time " + RewardStartTime);
    }
}
