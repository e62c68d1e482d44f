using UnityEngine;

/// <summary>
/// Finishes a delivery: works out the pay, bonuses and charges, shows them on the result counters,
/// credits and saves the money, then opens the completion screen and moves the player on.
/// </summary>
public class NewDropPoint : MonoBehaviour
{
    public static NewDropPoint instance;

    // The result screen's total; both names mean the same counter.
    public TotalRevenueBonus _toRb;
    public TotalRevenueBonus _totalrvnInst;
    // The charge counters of the result screen. PlayManager holds the other ones.
    public GoodDamageCharges _damageCharges;
    public TrafficViolationCharges _trafficCharges;

    // PlayManager's career distance carries over between jobs and runs: the part already paid.
    float paidDistance;

    void Start()
    {
        paidDistance = PlayManager.instance.distanceTravelled;
    }

    void Awake()
    {
        instance = this;

        // The scene may fill only one of the two names.
        if (_toRb == null)
        {
            _toRb = _totalrvnInst;
        }
        if (_totalrvnInst == null)
        {
            _totalrvnInst = _toRb;
        }
    }

    /// <summary>
    /// Called once by the drop point when the vehicle stops on it. NewGameManager still points at
    /// the finished route.
    /// </summary>
    public void JobDoneTrigger()
    {
        PlayManager play = PlayManager.instance;
        LevelClassUsable save = LevelClassUsable.instance;

        // Goods damage: (slider max - value) * 10, at most 1000.
        play.GetDamageFine();
        int damage = Mathf.RoundToInt(play.GoodsDamage);

        // Job pay: the route's cash, or in custom mode the cash picked for the custom job.
        int jobPay;
        if (play.IsCustomMode)
        {
            jobPay = save.JobCustomModeCash[0].item[PlayerPrefs.GetInt("CustomCashNumber")];
        }
        else
        {
            jobPay = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._cashPoints;
        }

        // Distance bonus reckoned as SaveTravelDistance does, on the distance not yet paid:
        // distance / MeterDivision * DistaceRewardMultiple. Free mode gets none here, because
        // SaveTravelDistance pays it.
        int distanceBonus = 0;
        if (!play.IsFreeMode)
        {
            distanceBonus = Mathf.RoundToInt(Mathf.Abs((play.distanceTravelled - paidDistance) / play.MeterDivision * play.DistaceRewardMultiple));
            paidDistance = play.distanceTravelled;
        }

        // Time bonus: one per whole second left. Read before MissionUiTrigger, whose CompleteJob
        // puts the time taken on the timer instead.
        int timeBonus = Mathf.Max(0, Mathf.FloorToInt(TImerScript.instance.minutes * 60 + TImerScript.instance.seconds));

        // GetSpeedFine takes each fine from Gold at once but not from the saved money, and counts
        // it in SpeedFines, which a fuel fill or reward that syncs the two in between leaves as is.
        int speedFines = play.SpeedFines;
        play.SpeedFines = 0;

        // A delivery never takes money away: charges beyond the earnings are dropped.
        int total = Mathf.Max(0, jobPay + distanceBonus + timeBonus - damage - speedFines);

        // Credited to the saved money and Gold follows it, which also settles the fines.
        save.GameMoney = save.GameMoney + total;
        play.Gold = save.GameMoney;
        play.GoldText.text = play.Gold.ToString();
        play.MoneyValueUpdate();
        save.SaveData();

        // Each counter shows its value once _startCounter is set.
        if (play.JobBonus)
        {
            play.JobBonus._earnedRewards = jobPay;
            play.JobBonus._startCounter = true;
        }
        if (play.DistBonus)
        {
            play.DistBonus._earnedRewards = distanceBonus;
            play.DistBonus._startCounter = true;
        }
        if (play.TimeBonus)
        {
            play.TimeBonus._earnedRewards = timeBonus;
            play.TimeBonus._startCounter = true;
        }
        if (_damageCharges)
        {
            _damageCharges._earnedRewards = damage;
            _damageCharges._startCounter = true;
        }
        if (_trafficCharges)
        {
            _trafficCharges._earnedRewards = speedFines;
            _trafficCharges._startCounter = true;
        }

        // The total counts up from 0 in whole steps, so _rewards stays a whole number (the double
        // claim parses it as an int). MissionUiTrigger reads _earnedRewards for an achievement.
        _toRb._rewards = 0;
        _toRb._earnedRewards = total;
        _toRb._startCounter = true;

        play.MissionUiTrigger();
        save.SwitchCityUpdate();
    }
}
