// Driving (scene 2): a whole job, from choice to reward, run through the example's scenes and commands.
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DrivingTests : GameTest
{
    PlayManager Play { get { return PlayManager.instance; } }

    /// <summary>From the main menu through the shop's city map to the driving level of city.</summary>
    void ToLevel(int city, params string[] inShop)
    {
        Load(0);
        Run("click PlayManager.SceneTwo", "wait 2");
        // The inShop commands run before the city is picked, so upgrades bought there carry into
        // the level.
        Run(inShop);
        Run("click MapSelection.SelectPoint " + city, "wait 2");
        Assert.Equal("PlayOne", SceneManager.GetActiveScene().name);
    }

    /// <summary>Takes job of the city, starts the engine and holds the gas.</summary>
    void Drive(int job, float seconds)
    {
        Run("click MapSelection.SelectPoint " + job, "click PlayManager.PlayGame", "axis Vertical 1", "wait " + seconds);
    }

    /// <summary>Job 0 of Berlin driven from choice to a stop on the drop point.</summary>
    void DeliverBerlinJob()
    {
        ToLevel(0);
        Drive(0, 18);
        // Eighteen seconds of gas after taking the job, 4 s on -1 and a second at rest stop the
        // bus on the drop point. The delivery tests depend on these timings.
        Run("axis Vertical -1", "wait 4", "axis Vertical 0", "wait 1");
    }

    /// <summary>The job's drop point (the other DropPoinTrigger is the fuel pump).</summary>
    static DropPoinTrigger DropPoint()
    {
        // Returns the first trigger that is not a fuel trigger, or null when there is none.
        foreach (DropPoinTrigger trigger in Object.FindObjectsOfType<DropPoinTrigger>())
        {
            if (!trigger.FuelTrigger)
            {
                return trigger;
            }
        }
        return null;
    }

    static void Near(float expected, float actual, float tolerance = 1f)
    {
        Assert.True(Mathf.Abs(expected - actual) <= tolerance, "expected " + expected + ", got " + actual);
    }

    [Fact]
    public void LevelStartsWithTheUpgradedBusTheCitysJobsAndSavedDistance()
    {
        // The distance is saved before the level loads, so the level must read it back into
        // distanceTravelled.
        PlayerPrefs.SetFloat("distanceTravelled", 750f);
        // One SpeedUP and one EngineUP must give maxspeed 110 and engineTorque 6000. City 3 must
        // put the bus within a metre of its origin at the Madrid station.
        ToLevel(3, "click VehicleUpdates.SpeedUP", "click VehicleUpdates.EngineUP");
        Assert.True(Vector3.Distance(Play.playerIns.transform.position, GameData.CityOrigin(3)) < 1f);
        RCCCarControllerV2 bus = Play.PlayerController;
        Assert.Equal(110f, bus.maxspeed);
        Assert.Equal(6000f, bus.engineTorque);
        Assert.Equal("Vienna", Play.CourierCompany[0].text);
        Assert.Equal("€" + 1250, Play.CostText[3].text);
        Assert.Equal("BUS STATION - Madrid", Play.CityNameText.text);
        Assert.True(CityManagerClass.instance.City3dText[3].activeSelf);
        Assert.False(CityManagerClass.instance.City3dText[7].activeSelf);
        Assert.Equal(750f, Play.distanceTravelled);
        // On the job map, point 1 takes clicks and point 2 does not, and mission 3 shows the Lock
        // sprite.
        Run("click PlayManager.MissionPanelActivate");
        Assert.True(MapSelection.instance.MapPoint[1].raycastTarget);
        Assert.False(MapSelection.instance.MapPoint[2].raycastTarget);
        Assert.Equal(LevelClassUsable.instance.Lock, LevelClassUsable.instance.Mission[3].sprite);
        AssertNoExceptions();
    }

    [Fact]
    public void TakingAJobShowsTheRoutePlacesTheDropPointAndStartsTimerFuelAndPickup()
    {
        ToLevel(2);
        // Job 1 in city 2 must show City[2].City[1] and put the drop point at the city origin plus
        // the job's offset.
        Run("click MapSelection.SelectPoint 1", "wait 1");
        Assert.True(Play.MissionActive);
        Assert.True(Play.City[2].City[1].activeSelf);
        Assert.True(Vector3.Distance(DropPoint().transform.position, GameData.CityOrigin(2) + GameData.DropOffset(1)) < 0.1f);
        // This job sets a 5 minute timer, a full tank of 180 and destination city 4.
        Assert.Equal(5f, TImerScript.instance.minutes);
        Assert.Equal(180f, FuelSystem.instance.MaxFuel);
        Assert.Equal(180f, FuelSystem.instance.CurrentFuel);
        Assert.True(MapSelection.instance.PickTrigger[2].activeSelf);
        Assert.Equal(4, LevelClassUsable.instance.DestinationCity);
        AssertNoExceptions();
    }

    [Fact]
    public void CustomModeStartsTheChosenJobByItself()
    {
        Load(0);
        Run("click PlayManager.ActiveCustomMode 1");
        // RoadNumber is set before the level loads. Custom mode must then start mission 2 by
        // itself, with the drop point at DropOffset(2) alone and no city origin added.
        LevelClassUsable.instance.RoadNumber = 2;
        Run("click PlayManager.SceneThree", "wait 2");
        Assert.True(Play.IsCustomMode);
        Assert.True(Play.MissionActive);
        Assert.Equal(2, NewGameManager.instance._currMissionIndex);
        Assert.True(Vector3.Distance(DropPoint().transform.position, GameData.DropOffset(2)) < 0.1f);
        AssertNoExceptions();
    }

    [Fact]
    public void PassengersBoardAtThePickupWhileTheBusStands()
    {
        ToLevel(0);
        Drive(0, 7.5f);
        // After 7.5 s of gas plus 0.3 s at the pickup, the fifth passenger slot is filled, the
        // boarding panel is up, the door is open and pickup trigger 0 is off.
        Run("wait 0.3");
        Assert.NotNull(Play.PassangerNum[4]);
        Assert.True(Play.PassangerBoardPanel.activeSelf);
        Assert.True(Play.TruckManager.DoorOn);
        Assert.False(MapSelection.instance.PickTrigger[0].activeSelf);
        // The bus must have stopped there, so it is still below 10 as it pulls away.
        Assert.True(Play.speed < 10f, "stopped at the pickup, then speeding up again: " + Play.speed);
        AssertNoExceptions();
    }

    [Fact]
    public void GasMovesTheBusBrakeStopsItAndOnlyForwardDistanceCounts()
    {
        ToLevel(1);
        Drive(0, 5);
        // Five seconds of gas in city 1 give about 36. The label shows the rounded speed with
        // km/h, and the counter sits near 25 while the distance label reads 44 m.
        Near(36f, Play.speed, 2f);
        Assert.Equal(Mathf.Round(Play.speed) + " km/h", Play.SpeedText.text);
        Assert.Equal("44 m", Play.DistanceText.text);
        float forward = Play.distanceTravelled;
        Near(25f, forward, 2f);
        // Two seconds on -1 stop the bus, and about 8 m more are counted while it slows.
        Run("axis Vertical -1", "wait 2");
        Assert.Equal(0f, Play.speed);
        Near(forward + 8f, Play.distanceTravelled, 2f);
        forward = Play.distanceTravelled;
        // Three more seconds on -1 put the bus in reverse, and distanceTravelled must not change.
        Run("wait 3");
        Assert.True(Play.PlayerController.reversing);
        Assert.Equal(forward, Play.distanceTravelled);
        AssertNoExceptions();
    }

    [Fact]
    public void TimeOutOffersTheTimeAdThenShowsTheTimeOutPanel()
    {
        ToLevel(0);
        Run("click MapSelection.SelectPoint 0");
        // A timer set to 0:01 runs out within the 1.5 s wait and pauses time behind the time ad
        // panel.
        TImerScript.instance.minutes = 0;
        TImerScript.instance.seconds = 1;
        Run("wait 1.5");
        Assert.True(Play.TimeAdPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // Ad 3 closes the panel, restarts the counter and leaves about a minute. A second run-out
        // goes straight to the time-out panel.
        Run("click UnityAdsExample.buttonIndexShow 3", "click UnityAdsExample.ShowRewardedAd");
        Assert.False(Play.TimeAdPanel.activeSelf);
        Assert.True(TImerScript.instance.startCounter);
        Near(60f, TImerScript.instance.minutes * 60f + TImerScript.instance.seconds);
        TImerScript.instance.minutes = 0;
        TImerScript.instance.seconds = 1;
        Run("wait 1.5");
        Assert.True(Play.TimeOutPanel.activeSelf);
        AssertNoExceptions();
    }

    [Fact]
    public void FuelDrainsWhileTheEngineRunsAndBlinksWhenLow()
    {
        ToLevel(0);
        Run("click MapSelection.SelectPoint 0", "wait 2");
        // Job 0 of Berlin starts at 150 fuel, and two seconds with the engine on drain about 2,
        // down to 148.
        Assert.Equal(150f, FuelSystem.instance.CurrentFuel);
        Run("click PlayManager.PlayGame", "wait 2");
        Near(148f, FuelSystem.instance.CurrentFuel, 0.1f);
        // At 30 the low flag is set, the white icon toggles within a second and the normal icon is
        // hidden.
        FuelSystem.instance.CurrentFuel = 30f;
        Run("wait 0.1");
        Assert.True(FuelSystem.instance.IsFuelLow);
        bool blink = FuelSystem.instance.FuelwhiteIcon.activeSelf;
        Run("wait 1");
        Assert.NotEqual(blink, FuelSystem.instance.FuelwhiteIcon.activeSelf);
        Assert.False(FuelSystem.instance.FuelIcon.activeSelf);
        AssertNoExceptions();
    }

    [Fact]
    public void AtThePumpARunningEngineIsStoppedFirstThenFuelIsBoughtAndFilledStepByStep()
    {
        ToLevel(7);
        // In city 7, 4.6 s of gas, 2 s on -1 and half a second at rest stop the bus at the pump.
        // There the fuel button panel replaces the controls.
        Drive(0, 4.6f);
        Run("axis Vertical -1", "wait 2", "axis Vertical 0", "wait 0.5");
        Assert.True(FuelSystem.instance.FuelButtonPanel.activeSelf);
        Assert.False(FuelSystem.instance.ControlPanel.activeSelf);
        Assert.False(FuelSystem.instance.FuelMenu.activeSelf);
        // The fuel menu shows only after PlayGame and the EngineOffPrompt confirmation stop the
        // engine.
        Run("click PlayManager.PlayGame", "click FuelSystem.EngineOffPrompt true");
        Assert.True(FuelSystem.instance.FuelMenu.activeSelf);
        FuelSystem.instance.CurrentFuel = 140f;
        int money = LevelClassUsable.instance.GameMoney;
        // From 140 the fill charges 200 at once and adds about one unit a second, reaching 142
        // after 2 s. Eleven seconds would pass 150, so it ends at 150 with the OK button enabled.
        Run("click FuelSystem.FillFuel", "wait 2");
        Assert.Equal(money - 200, LevelClassUsable.instance.GameMoney);
        Near(142f, FuelSystem.instance.CurrentFuel, 0.2f);
        Run("wait 9");
        Assert.Equal(150f, FuelSystem.instance.CurrentFuel);
        Assert.True(FuelSystem.instance.OkPromtButton.interactable);
        Run("click FuelSystem.CloseFillFuelPromt");
        Assert.True(FuelSystem.instance.ControlPanel.activeSelf);
        AssertNoExceptions();
    }

    /// <summary>
    /// Rows: at 60% of MaxFuel the fill costs 200, at 40% it costs 500. One coin short (199 or 499)
    /// charges nothing, shows the NoCoin panel and starts no fill.
    /// </summary>
    [Theory]
    [InlineData(60f, 200, 1000, false)]
    [InlineData(40f, 500, 1000, false)]
    [InlineData(40f, 0, 499, true)]
    [InlineData(60f, 0, 199, true)]
    public void FillFuelChargesByFuelLevelOrShowsNoCoin(float percent, int cost, int money, bool noCoin)
    {
        ToLevel(0);
        Run("click MapSelection.SelectPoint 0");
        FuelSystem.instance.CurrentFuel = FuelSystem.instance.MaxFuel * percent / 100f;
        LevelClassUsable.instance.GameMoney = money;
        Run("wait 0.1", "click FuelSystem.FillFuel");
        Assert.Equal(money - cost, LevelClassUsable.instance.GameMoney);
        Assert.Equal(noCoin, UIAnimation.instance.NoCoinPanel.activeSelf);
        Assert.Equal(!noCoin, FuelSystem.instance.UseCoroutiene);
    }

    [Theory]
    [InlineData(5)]
    [InlineData(7)]
    public void AnEmptyTankEndsInTheFuelGameOverAndTheFuelAdRefills(int ad)
    {
        ToLevel(0);
        Run("click MapSelection.SelectPoint 0", "click PlayManager.PlayGame");
        // With the engine running, 0.01 fuel empties within half a second and pauses time behind
        // EmptyPrompt.
        FuelSystem.instance.CurrentFuel = 0.01f;
        Run("wait 0.5");
        Assert.True(FuelSystem.instance.EmptyPrompt.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // Ads 5 and 7 must each resume time, close the prompt and refill past 3 within 3 s. A
        // second empty tank then ends in the fuel game-over panel.
        Run("click UnityAdsExample.buttonIndexShow " + ad, "click UnityAdsExample.ShowRewardedAd", "wait 3");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(FuelSystem.instance.EmptyPrompt.activeSelf);
        Assert.True(FuelSystem.instance.CurrentFuel > 3f, FuelSystem.instance.CurrentFuel.ToString());
        Run("click FuelSystem.CloseFillFuelPromt");
        FuelSystem.instance.CurrentFuel = 0f;
        Run("wait 0.5");
        Assert.True(Play.FuelGameOverPanel.activeSelf);
        AssertNoExceptions();
    }

    /// <summary>The parked truck, moved off for a frame, then set on the road ahead of the bus.</summary>
    void TruckAhead(float metres)
    {
        Transform truck = Object.FindObjectOfType<Dot_Truck_Controller>().transform;
        // The truck is sent to z = -500 for one 0.02 s step, so every placement starts with it
        // away from the bus.
        truck.position = new Vector3(0f, 0f, -500f);
        Run("wait 0.02");
        Transform bus = Play.playerIns.transform;
        truck.position = bus.position + bus.forward * metres;
    }

    [Fact]
    public void HitsLowerTheGoodsOnceASecondAndAtZeroOfferTheRepairAdThenTheGoodsPanel()
    {
        ToLevel(0);
        TruckAhead(20f);
        Drive(0, 3.2f);
        // The first hit, from 20 m ahead with 3.2 s of gas, takes the goods slider to 95.
        Assert.Equal(95f, Play.GoodsDamageSlider.value);
        TruckAhead(10f);
        Run("wait 0.5");
        // A hit within the same second leaves 95. One a second later takes it to 90, so 5 per hit.
        Assert.Equal(95f, Play.GoodsDamageSlider.value);
        Run("wait 1");
        TruckAhead(10f);
        Run("wait 0.5");
        Assert.Equal(90f, Play.GoodsDamageSlider.value);
        // At 0 a hit stops time behind the repair ad, and ad 2 restores 50. Reaching 0 again shows
        // the goods panel.
        Play.GoodsDamageSlider.value = 0f;
        TruckAhead(15f);
        Run("wait 1.5");
        Assert.True(Play.HealthAdPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Run("click UnityAdsExample.buttonIndexShow 2", "click UnityAdsExample.ShowRewardedAd");
        Assert.Equal(50f, Play.GoodsDamageSlider.value);
        Assert.False(Play.HealthAdPanel.activeSelf);
        Run("wait 1");
        Play.GoodsDamageSlider.value = 0f;
        TruckAhead(15f);
        Run("wait 2.5");
        Assert.True(Play.GoodsPanel.activeSelf);
        AssertNoExceptions();
    }

    [Fact]
    public void SpeedingTakesOneFinePerBreachAndShowsTheFinePanelUntilTheSpeedDrops()
    {
        ToLevel(0, "click VehicleUpdates.SpeedUP");
        // With one SpeedUP, 25 s on job 3 pass 100. The breach takes 100 gold and shows the fine
        // panel, and another second at speed takes nothing more.
        int gold = Play.Gold;
        Drive(3, 25);
        Assert.True(Play.speed > 100f);
        Assert.True(Play.FinePanel.activeSelf);
        Assert.Equal(gold - 100, Play.Gold);
        Run("wait 1");
        Assert.Equal(gold - 100, Play.Gold);
        // Half a second of braking drops below the limit and hides the panel. Speeding again is a
        // new breach and takes another 100.
        Run("axis Vertical -1", "wait 0.5");
        Assert.False(Play.FinePanel.activeSelf);
        Run("axis Vertical 1", "wait 2");
        Assert.Equal(gold - 200, Play.Gold);
        AssertNoExceptions();
    }

    [Fact]
    public void SpeedingPastOneHundredTenTakesTheHigherFine()
    {
        ToLevel(0, "click VehicleUpdates.SpeedUP", "click VehicleUpdates.SpeedUP");
        int gold = Play.Gold;
        Run("click MapSelection.SelectPoint 0", "click PlayManager.PlayGame", "axis Vertical 1");
        // 33 m/s is 118.8 km/h, past 110, so one step must take the 500 fine and show it.
        Play.PlayerRB.velocity = Play.playerIns.transform.forward * 33f;
        Run("wait 0.05");
        Assert.Equal(gold - 500, Play.Gold);
        Assert.Contains("Total Fine = 500", Play.SpeedFineText.text);
    }

    [Fact]
    public void DeliveryPaysTheJobOnceMovesToTheDestinationAndBringsBackTheJobChoice()
    {
        PlayerPrefs.SetFloat("distanceTravelled", 50000f);
        DeliverBerlinJob();
        // After delivery every passenger slot is empty and every SObjController has FollowOnDrop
        // set.
        Assert.All(Play.PassangerNum, p => Assert.Null(p));
        Assert.All(Object.FindObjectsOfType<SObjController>(), p => Assert.True(p.FollowOnDrop));
        // With 50000 saved distance, job 0 pays 500 plus a distance bonus of 4 plus the time
        // bonus. A time bonus of 96 would show "€600" and raise 10000 to 10600.
        Assert.Equal(500f, Play.JobBonus._earnedRewards);
        Assert.Equal(4f, Play.DistBonus._earnedRewards);
        float total = 500f + 4f + Play.TimeBonus._earnedRewards;
        Assert.Equal("€" + total, Play.TotalRev._thistext.text);
        Assert.Equal(10000 + (int)total, LevelClassUsable.instance.GameMoney);
        Assert.Equal(1, LevelClassUsable.instance.CityNum);
        Assert.True(Play.CompletePanel.activeSelf);
        Assert.Equal("Berlin-Paris", Play.GoodsTitleText.text);
        // Ad 4 pays the total once more, so Gold ends at 10000 plus twice the total and the double
        // claim is disabled.
        Run("click UnityAdsExample.buttonIndexShow 4", "click UnityAdsExample.ShowRewardedAd");
        Assert.Equal(10000 + 2 * (int)total, Play.Gold);
        Assert.False(Play.DoubleClaim.interactable);
        // Continuing closes the panel and offers the Paris jobs, and job 0 names the new
        // destination city.
        Run("click PlayManager.MissionContinue");
        Assert.False(Play.CompletePanel.activeSelf);
        Assert.True(Play.MissionTrigger[0].activeSelf);
        Assert.Equal("BUS STATION - Paris", Play.CityNameText.text);
        Run("click MapSelection.SelectPoint 0");
        Assert.Equal(GameData.CityNames[LevelClassUsable.instance.DestinationCity], Play.CourierCompany[0].text);
        AssertNoExceptions();
    }

    [Fact]
    public void AFineTakenBeforeAFuelFillIsStillChargedAndSettledAtDelivery()
    {
        ToLevel(0, "click VehicleUpdates.SpeedUP");
        Run("click MapSelection.SelectPoint 0", "click PlayManager.PlayGame", "axis Vertical 1");
        Rigidbody body = Play.playerIns.GetComponent<Rigidbody>();
        // 30 m/s is 108 km/h, above 100 but not past 110, so the charge settled at delivery is
        // 100.
        body.velocity = Play.playerIns.transform.forward * 30f;
        Run("wait 0.05");
        Assert.True(Play.FinePanel.activeSelf);
        body.velocity = Vector3.zero;
        int money = LevelClassUsable.instance.GameMoney;
        // With the bus stopped and the engine off, the fill is paid now, and fuel records what it
        // cost.
        Run("axis Vertical 0", "click PlayManager.PlayGame", "click FuelSystem.FillFuel", "wait 2");
        int fuel = money - LevelClassUsable.instance.GameMoney;
        Assert.True(fuel > 0);
        Run("click FuelSystem.CloseFillFuelPromt", "click PlayManager.PlayGame", "axis Vertical 1", "wait 18", "axis Vertical -1", "wait 4", "axis Vertical 0", "wait 1");
        Assert.True(Play.CompletePanel.activeSelf);
        Assert.Equal(100f, NewDropPoint.instance._trafficCharges._earnedRewards);
        // Delivery pays the job, distance and time bonuses less the 100 fine, truncated to int.
        // The live balance and the MyMoney pref must both match.
        float total = 500f + Play.DistBonus._earnedRewards + Play.TimeBonus._earnedRewards - 100f;
        Assert.Equal(money - fuel + (int)total, LevelClassUsable.instance.GameMoney);
        Assert.Equal(money - fuel + (int)total, PlayerPrefs.GetInt("MyMoney"));
        AssertNoExceptions();
    }

    [Fact]
    public void FreeModeRideCountsDistanceUsesNoFuelPaysGiftsAndTheRideReward()
    {
        Load(0);
        Run("click PlayManager.freeModePlayCall", "wait 2", "click MapSelection.SelectPoint 0", "wait 2");
        Assert.True(Play.IsFreeMode);
        GameObject gift = Play.GiftSpawner.GiftList[0];
        // Only the first gift stays active, and the bus is placed 12 m before it along z.
        Play.GiftSpawner.GiftList.ForEach(g => g.SetActive(g == gift));
        Play.playerIns.transform.position = gift.transform.position - new Vector3(0f, 0f, 12f);
        int gold = Play.Gold;
        float fuel = FuelSystem.instance.CurrentFuel;
        Run("click PlayManager.PlayGame", "axis Vertical 1", "wait 3");
        // Three seconds of gas collect it: one GiftCoins amount is added and the gift panel shows,
        // while free mode burns no fuel.
        Assert.False(gift.activeSelf);
        Assert.Contains(Play.Gold - gold, GameData.GiftCoins);
        Assert.True(UIAnimation.instance.GiftPanel.activeSelf);
        Assert.Equal(fuel, FuelSystem.instance.CurrentFuel);
        Assert.True(Play.distanceTravelled > 5f);
        int money = LevelClassUsable.instance.GameMoney;
        // The ride reward is the distance over 50, rounded, so 130 m gives 2.6 and pays 3.
        int ride = Mathf.RoundToInt(Play.distanceTravelled / 50f);
        Run("click PlayManager.GameOverMode 2");
        Assert.True(UIAnimation.instance.MissionCompletePanel.activeSelf);
        Assert.Equal(money + ride, LevelClassUsable.instance.GameMoney);
        // Ad 9 pays the ride twice more, 3 rides in all. Going home must neither pay again nor
        // change the saved free-mode distance.
        Run("click UnityAdsExample.buttonIndexShow 9", "click UnityAdsExample.ShowRewardedAd");
        Assert.Equal(money + 3 * ride, LevelClassUsable.instance.GameMoney);
        Assert.False(Play.DoubleClaimFreeMode.interactable);
        float distance = PlayerPrefs.GetFloat("FreemodeTotalDistance");
        Run("click PlayManager.HomeCall", "wait 2");
        Assert.Equal(distance, PlayerPrefs.GetFloat("FreemodeTotalDistance"));
        Assert.Equal(money + 3 * ride, LevelClassUsable.instance.GameMoney);
        AssertNoExceptions();
    }

    [Fact]
    public void FreeModeFuelFillRunsToTheEnd()
    {
        Load(0);
        Run("click PlayManager.freeModePlayCall", "wait 2", "click MapSelection.SelectPoint 0", "wait 2");
        // In free mode the fill ends full within a second, with no coroutine and the FUEL FILLED
        // title.
        Run("click FuelSystem.FillFuel", "wait 1");
        Assert.False(FuelSystem.instance.UseCoroutiene);
        Assert.Equal("FUEL FILLED", FuelSystem.instance.TitleText.text);
        Assert.Equal(FuelSystem.instance.MaxFuel, FuelSystem.instance.CurrentFuel);
        AssertNoExceptions();
    }

    /// <summary>
    /// num picks one kind at index num - 1 of the three arrays, goods, time or fuel, and clear is
    /// the call that resets its stage.
    /// </summary>
    [Theory]
    [InlineData(1, "HomeCall")]
    [InlineData(2, "SceneThree")]
    [InlineData(3, "AcceptMission")]
    public void GameOverPausesWithItsAdPanelThenShowsItsFinalPanelAndTheStagesClear(int num, string clear)
    {
        ToLevel(0);
        Run("click MapSelection.SelectPoint 0", "click PlayManager.GameOver " + num);
        GameObject[] ad = { Play.HealthAdPanel, Play.TimeAdPanel, FuelSystem.instance.EmptyPrompt };
        GameObject[] final = { Play.GoodsPanel, Play.TimeOutPanel, Play.FuelGameOverPanel };
        ItemClass[] stage = { Play.GoodPanel, Play.TimePanel, Play.FuelPanel };
        // The first GameOver stops time behind that kind's ad panel. The second shows its final
        // panel with the stage at 0, the third raises the stage to 1, and clear puts it back to 0.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(ad[num - 1].activeSelf);
        Run("click PlayManager.GameOver " + num);
        Assert.True(final[num - 1].activeSelf);
        Assert.Equal(0, stage[num - 1].item);
        Run("click PlayManager.GameOver " + num);
        Assert.Equal(1, stage[num - 1].item);
        Run("click PlayManager." + clear);
        Assert.Equal(0, stage[num - 1].item);
        AssertNoExceptions();
    }
}
