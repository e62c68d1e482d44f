// The vehicle shop (scene 1): start, vehicle choice, buying, upgrades, colours, career city and
// custom job, each run through the example's scenes and commands.
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// These tests reach the shop, scene "Home", from scene 0 and check the shop's panels, PlayerPrefs
/// keys and the bus objects. New starts keep the same saved file.
/// </summary>
public class ShopTests : GameTest
{
    // From the main menu to the shop, as a player taps it.
    void Shop()
    {
        Load(0);
        Run("click PlayManager.SceneTwo", "wait 2");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    // A new start of the program on the same PlayerPrefs file.
    void Restart()
    {
        // The saved file is read before NewSession and written back after it. That order lets the
        // new session start on the old values instead of empty ones.
        string saved = File.ReadAllText(PlayerPrefs.FilePath);
        Scenes.NewSession();
        File.WriteAllText(PlayerPrefs.FilePath, saved);
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
    }

    /// <summary>
    /// These read the live singletons each time, so after a new session or scene load they give the
    /// current instances.
    /// </summary>
    static PlayManager Play => PlayManager.instance;
    static VehicleUpdates Upgrades => VehicleUpdates.instance;
    static UIAnimation UI => UIAnimation.instance;

    // --- 1. Scene start

    [Fact]
    public void ShopStartShowsTheSavedBusWithRatingsUpgradesCameraAndDemoPage()
    {
        Shop();
        // Two Next presses select the third bus, index 2. After the new start the shop shows that
        // choice, bus3 priced 12000.
        Run("click PlayManager.NextVehicle", "click PlayManager.NextVehicle");
        Restart();
        Shop();
        Assert.Equal("bus3", Play.NameText.text);
        Assert.Equal("12000", Play.PriceText.text);
        TruckConfig ratings = Find<TruckConfig>();
        // bus3's ratings are speed 4, pickup 3 and handling 4. Speed bar 3 is lit and bar 4 is
        // dark, so bars 0 to 3 light up for a rating of 4.
        Assert.Equal(new[] { 4, 3, 4 }, new[] { ratings.SpeedL, ratings.PickupL, ratings.HandlingL });
        Assert.False(ratings.speed[4].activeSelf || !ratings.speed[3].activeSelf);
        // On a bus with no upgrades the engine bar reads 60% (fill 0.6), and the next level costs
        // 500.
        Assert.Equal("60%", Upgrades.EnginePercentText.text);
        Assert.Equal(0.6f, Upgrades.EngineImage.fillAmount, 3);
        Assert.Equal("500", Upgrades.EngineMoneyText.text);
        AnimateSystem path = Play.AnimateGarageCamera;
        // The camera hangs under the path object for the shown bus index, 2, and that path plays
        // forward.
        Assert.Equal(path.CameraPathObject[2].transform, path.AnimateCameraObject.transform.parent);
        Assert.True(path.CameraPath[2].IsForward);

        Transform turntable = Find<CamRotation>().transform;
        Vector3 bus = Play.playerIns.transform.position, before = turntable.position;
        Run("wait 1");
        // Over one second the turntable moves more than 1 unit while its distance to the bus stays
        // the same to two decimals, so it circles the bus.
        Assert.Equal(Vector3.Distance(before, bus), Vector3.Distance(turntable.position, bus), 2);
        Assert.True(Vector3.Distance(before, turntable.position) > 1f);
        Run("click PlayManager.NextVehicle");
        // The next bus is placed where the previous one stood.
        Assert.Equal(bus, Play.playerTruck[Play.CurrentTruck].transform.position);

        Assert.True(Play.BuyVehicleDemoPanel.activeSelf);
        // BuyDemoMathod hides the buy demo and plays its first page backwards.
        Run("click UIAnimation.BuyDemoMathod");
        Assert.False(Play.BuyVehicleDemoPanel.activeSelf);
        Assert.False(UI.BuyDemoPage[0].IsForward);
        AssertNoExceptions();
    }

    [Theory]
    [InlineData(-1, true)]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void BuyDemoPageShowsUntilABusIsBought(int demo, bool shown)
    {
        Load(0);
        // -1 leaves FirstVehicleDemo unset. Unset or 0 shows the demo page, while 1 hides it.
        if (demo >= 0)
        {
            PlayerPrefs.SetInt("FirstVehicleDemo", demo);
        }
        Run("click PlayManager.SceneTwo", "wait 2");
        Assert.Equal(shown, UI.BuyDemoPageActive);
    }

    // --- 2. Vehicle choice

    [Fact]
    public void ArrowsChangeTheBusPriceDriveLockAndRatingsAndSaveTheChoice()
    {
        Shop();
        // Prev on the first bus disables Prev. bus1 is owned, so Drive stays enabled.
        Run("click PlayManager.PrevVehicle");
        Assert.False(Play.PrevVehicle.interactable);
        Assert.True(Play.DriveButton.interactable);
        Run("click PlayManager.NextVehicle");
        // bus2 costs 5000 and is not owned, so Drive is off. It shows speed rating 3, only its own
        // model, and the camera moves to path 1.
        Assert.Equal("bus2", Play.NameText.text);
        Assert.Equal("5000", Play.PriceText.text);
        Assert.False(Play.DriveButton.interactable);
        Assert.Equal(3, Find<TruckConfig>().SpeedL);
        Assert.True(Play.playerTruck[1].activeSelf);
        Assert.False(Play.playerTruck[0].activeSelf);
        Assert.Equal(Play.AnimateGarageCamera.CameraPathObject[1].transform, Find<Camera>().transform.parent);
        // Three more presses reach bus5, the last one, which disables Next. Prev then gives bus4,
        // index 3, with speed rating 5.
        Run("click PlayManager.NextVehicle", "click PlayManager.NextVehicle", "click PlayManager.NextVehicle");
        Assert.Equal("bus5", Play.NameText.text);
        Assert.False(Play.NextVehicle.interactable);
        Run("click PlayManager.PrevVehicle");
        Assert.Equal("bus4", Play.NameText.text);
        Assert.Equal(5, Find<TruckConfig>().SpeedL);
        Assert.True(Play.NextVehicle.interactable);
        // The shown bus index is saved at once as PlayerNumber.
        Assert.Equal(3, PlayerPrefs.GetInt("PlayerNumber"));
        AssertNoExceptions();
    }

    // --- 3. Buying

    [Theory]
    [InlineData("LevelClassUsable.BuyVehicle")]
    [InlineData("PlayManager.BuyTruck")]
    public void BuyingTakesThePriceMarksTheBusOwnedEnablesDriveAndRecordsTask4(string buy)
    {
        Shop();
        // Both buy handlers take bus2's 5000: 10000 - 5000 = 5000 in text and in MyMoney.
        Run("click PlayManager.NextVehicle", "click " + buy);
        Assert.Equal("5000", Play.GoldText.text);
        // A bought bus has its price set to 0, in Vehicle[1] and in BusPrice1, which makes it
        // owned. Drive is enabled, the buy panel closes and task 4 is marked done.
        Assert.Equal(0, LevelClassUsable.instance.Vehicle[1].item);
        Assert.True(Play.DriveButton.interactable);
        Assert.False(Play.VehicleBuyPanel[0].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("taskComplete4"));
        Assert.Equal(5000, PlayerPrefs.GetInt("MyMoney"));
        Assert.Equal(0, PlayerPrefs.GetInt("BusPrice1"));
        AssertNoExceptions();
    }

    [Theory]
    [InlineData("LevelClassUsable.BuyVehicle")]
    [InlineData("PlayManager.BuyTruck")]
    public void BuyingWithoutTheMoneyShowsTheNoCoinPromptAndTakesNothing(string buy)
    {
        Shop();
        // bus3 costs 12000, more than the 10000 held, so only the no-coin prompt opens. Money,
        // price and task 4 are left as they were.
        Run("click PlayManager.NextVehicle", "click PlayManager.NextVehicle", "click " + buy);
        Assert.True(Play.NoCoinPromptPanel.activeSelf);
        Assert.Equal("10000", Play.GoldText.text);
        Assert.Equal(12000, LevelClassUsable.instance.Vehicle[2].item);
        Assert.False(PlayerPrefs.HasKey("taskComplete4"));
    }

    [Fact]
    public void StoreBusesGoToTheBillingStandInAndUnlockNothing()
    {
        Shop();
        // The store purchase is tried on bus4 and bus5; each logs its own product name with "did
        // not complete".
        Run("click PlayManager.NextVehicle", "click PlayManager.NextVehicle", "click PlayManager.NextVehicle",
            "click PlayManager.BuyTruckByIAP", "click PlayManager.NextVehicle", "click PlayManager.BuyTruckByIAP");
        Assert.Contains(Log, l => l.Contains("BuyCoins12") && l.Contains("did not complete"));
        Assert.Contains(Log, l => l.Contains("BuyCoins13") && l.Contains("did not complete"));
        // Their prices stay at 20000 and 30000, so neither bus becomes owned and Drive stays off.
        Assert.Equal(20000, LevelClassUsable.instance.Vehicle[3].item);
        Assert.Equal(30000, LevelClassUsable.instance.Vehicle[4].item);
        Assert.False(Play.DriveButton.interactable);
        Assert.True(Play.VehicleBuyPanel[2].activeSelf);
    }

    // --- 4. Upgrades

    [Fact]
    public void UpgradesChargeRaiseAndStopAtLevel3AndTheValuesLastAndReachTheBus()
    {
        Shop();
        // Three engine levels take 10000 down to 7000 and raise the value to 7000. The bar reads
        // 68%, and the price text stays at 2000 once the last level is reached.
        Run("click VehicleUpdates.EngineUP", "click VehicleUpdates.EngineUP", "click VehicleUpdates.EngineUP");
        Assert.Equal("7000", Play.GoldText.text);
        Assert.Equal(7000, Upgrades.engine);
        Assert.Equal("68%", Upgrades.EnginePercentText.text);
        Assert.Equal(0.68f, Upgrades.EngineImage.fillAmount, 3);
        Assert.Equal("2000", Upgrades.EngineMoneyText.text);
        Assert.False(Upgrades.EngineButton.interactable);
        // A fourth press past level 3 charges nothing.
        Run("click VehicleUpdates.EngineUP");
        Assert.Equal("7000", Play.GoldText.text);
        Restart();
        Shop();
        Assert.Equal(7000, Upgrades.engine);
        Assert.Equal("2000", Upgrades.EngineMoneyText.text);
        // After the new start the level is kept, and the driving level's controller gets engine
        // torque 7000.
        Run("click MapSelection.SelectPoint 0", "wait 2");
        Assert.Equal(7000f, Play.PlayerController.engineTorque);
        AssertNoExceptions();
    }

    [Theory]
    [InlineData("EngineUP", "engine", 6000)]
    [InlineData("BrakeUP", "brake", 8000)]
    [InlineData("SteerUP", "steer", 10)]
    [InlineData("SpeedUP", "speed", 110)]
    public void EachUpgradeChargesTheFirstPriceAndSetsItsLevel1Value(string upgrade, string value, int expected)
    {
        Shop();
        // Every first level costs 500: 10000 - 500 = 9500. From the defaults 5000, 6500, 100 and 8
        // (see VehicleResetAndResetDataPutBackTheDefaults), level 1 gives engine 6000, brake 8000,
        // steer 10 and speed 110.
        Run("click VehicleUpdates." + upgrade);
        Assert.Equal("9500", Play.GoldText.text);
        // The value is read by property name, so value must name a public int property of
        // VehicleUpdates.
        Assert.Equal(expected, (int)typeof(VehicleUpdates).GetProperty(value).GetValue(Upgrades));
    }

    [Theory]
    [InlineData(false, 10000, false)]
    [InlineData(true, 100, true)]
    public void UpgradeIsRefusedForABusNotOwnedOrWithoutMoney(bool owned, int money, bool prompt)
    {
        Shop();
        // A bus that is not owned is refused with no prompt. An owned bus without enough money is
        // refused with the no-coin prompt. Either way money, level and engine value stay
        // unchanged.
        LevelClassUsable.instance.GameMoney = money;
        if (!owned)
        {
            Run("click PlayManager.NextVehicle");
        }
        Run("click VehicleUpdates.EngineUP");
        Assert.Equal(money, LevelClassUsable.instance.GameMoney);
        Assert.Equal(0, Upgrades.Vehicle[owned ? 0 : 1].Enigne);
        Assert.Equal(5000, Upgrades.engine);
        Assert.Equal(prompt, Play.NoCoinPromptPanel.activeSelf);
    }

    [Fact]
    public void BusStraightFromTheMainMenuGetsTheDefaultTuning()
    {
        Load(0);
        // SceneThree goes straight to driving without a shop visit, and the bus still gets the
        // default tuning.
        Run("click PlayManager.SceneThree", "wait 2");
        RCCCarControllerV2 bus = Play.PlayerController;
        Assert.Equal(new[] { 5000f, 6500f, 100f, 8f }, new[] { bus.engineTorque, bus.brake, bus.maxspeed, bus.highspeedsteerAngle });
    }

    [Fact]
    public void VehicleResetAndResetDataPutBackTheDefaults()
    {
        Shop();
        // ResetData puts speed back to 100 after two levels. VehicleReset then clears the levels
        // and every value.
        Run("click VehicleUpdates.SpeedUP", "click VehicleUpdates.SpeedUP", "click VehicleUpdates.ResetData");
        Assert.Equal(100, Upgrades.speed);
        Run("click VehicleUpdates.BrakeUP", "click VehicleUpdates.VehicleReset");
        Assert.Equal(new[] { 0, 0 }, new[] { Upgrades.Vehicle[0].Speed, Upgrades.Vehicle[0].Brake });
        Assert.Equal(new[] { 5000, 6500, 100, 8 }, new[] { Upgrades.engine, Upgrades.brake, Upgrades.speed, Upgrades.steer });
    }

    [Fact]
    public void BinarySaveWritesTheLevelsAndLoadPutsThemBack()
    {
        // A fresh temporary folder is used as the working directory, so the relative
        // Saves/Save.binary path is created inside it.
        string folder = Path.Combine(Path.GetTempPath(), "shoptest-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        string before = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(folder);
        try
        {
            Shop();
            // Loading before any save gives level 0.
            Run("click VehicleUpdates.LoadData1");
            Assert.Equal(0, Upgrades.Vehicle[0].Steer);
            Run("click VehicleUpdates.SteerUP", "click VehicleUpdates.BrakeUP", "click VehicleUpdates.BrakeUP", "click VehicleUpdates.SaveData1");
            Assert.True(File.Exists(Path.Combine(folder, "Saves", "Save.binary")));
            // After a reset, loading the saved file brings back steer 1 and brake 2, with the
            // other levels at 0.
            Run("click VehicleUpdates.VehicleReset", "click VehicleUpdates.LoadData1");
            Assert.Equal(new[] { 1, 0, 0, 2 }, new[] { Upgrades.Vehicle[0].Steer, Upgrades.Vehicle[0].Speed, Upgrades.Vehicle[0].Enigne, Upgrades.Vehicle[0].Brake });
            AssertNoExceptions();
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
            Directory.Delete(folder, true);
        }
    }

    // --- 5. Colours

    [Fact]
    public void ColoursPaintTheShownBusHoldCancelAndReset()
    {
        Shop();
        ColorChangeSystem paint = Find<ColorChangeSystem>();
        Material[] buses = Scenes.Data.BusPaint;
        // Each colour button shows its own NewColor.
        Assert.Equal(paint.NewColor[2], paint.UIColorImage[2].color);
        // With hold on, ChangeColor paints the shown bus's material. Turning hold off puts back
        // its DefaultColor.
        Run("click ColorChangeSystem.ColorHoldApply true", "click ColorChangeSystem.ChangeColor 2");
        Assert.Equal(paint.NewColor[2], buses[0].color);
        Run("click ColorChangeSystem.ColorHoldApply false");
        Assert.Equal(paint.DefaultColor[0], buses[0].color);
        // Without hold a colour stays. After Next, colour 3 paints only the second bus, index 1.
        Run("click ColorChangeSystem.ChangeColor 1", "click PlayManager.NextVehicle", "click ColorChangeSystem.ChangeColor 3");
        Assert.Equal(paint.NewColor[1], buses[0].color);
        Assert.Equal(paint.NewColor[3], buses[1].color);
        Run("click ColorChangeSystem.ResetVehicleColor");
        // ResetVehicleColor sets every bus material to opaque white.
        Assert.All(buses, b => Assert.Equal(new Color(1f, 1f, 1f, 1f), b.color));
        AssertNoExceptions();
    }

    [Fact]
    public void ColourPanelSwitchesShowOneSideAndHideTheOther()
    {
        Shop();
        ColorChangeSystem paint = Find<ColorChangeSystem>();
        // Opening the colour panel hides vehicle selection, its top bar and the custom update
        // panel. Closing it shows all three again.
        Run("click ColorChangeSystem.ColorPanelActive true");
        Assert.True(paint.ColorPanel.activeSelf);
        Assert.False(paint.VehicleSelectionPanel.activeSelf || paint.VehicleSelectionTopPanel.activeSelf || paint.CustomUpdatePanel.activeSelf);
        Run("click ColorChangeSystem.ColorPanelActive false");
        Assert.False(paint.ColorPanel.activeSelf);
        Assert.True(paint.VehicleSelectionPanel.activeSelf && paint.VehicleSelectionTopPanel.activeSelf && paint.CustomUpdatePanel.activeSelf);
        // The custom panel hides vehicle selection and custom update, and the custom update switch
        // shows both of them again.
        Run("click ColorChangeSystem.CustomPanelActive true");
        Assert.True(paint.CustomPanel.activeSelf);
        Assert.False(paint.VehicleSelectionPanel.activeSelf || paint.CustomUpdatePanel.activeSelf);
        Run("click ColorChangeSystem.CustomUpdatePanelActive true");
        Assert.True(paint.CustomUpdatePanel.activeSelf && paint.VehicleSelectionPanel.activeSelf);
        Run("click ColorChangeSystem.VehicleSelectPanelActive false");
        Assert.False(paint.VehicleSelectionPanel.activeSelf);
    }

    // --- 6. Career city

    [Fact]
    public void CareerCityIsMarkedStoredAndLoadsTheDrivingLevel()
    {
        Shop();
        MapSelection map = Find<MapSelection>();
        // SelectPoint is called directly here. It swaps the point sprite and text colour, saves
        // CityNumber and then loads the driving level.
        map.SelectPoint(4);
        Assert.Same(map.Selected, map.MapPoint[4].sprite);
        Assert.Same(map.UnSelected, map.MapPoint[0].sprite);
        Assert.Equal(map.SelectedColor, map.MapPointText[4].color);
        Assert.Equal(map.UnSelectedColor, map.MapPointText[0].color);
        Assert.Equal(4, PlayerPrefs.GetInt("CityNumber"));
        Run("wait 2");
        Assert.Equal("PlayOne", SceneManager.GetActiveScene().name);
        Assert.Equal(4, LevelClassUsable.instance.CityNum);
        AssertNoExceptions();
    }

    // --- 7. Custom job

    void CustomMap()
    {
        Load(0);
        // Custom mode is switched on before the shop opens. Point 2 then becomes the source, ROME,
        // and the card asks for a destination.
        Run("click PlayManager.ActiveCustomMode 1", "click PlayManager.SceneTwo", "wait 2",
            "click UIAnimation.SelectSourcePoint", "click MapSelection.SelectPoint 2");
        Assert.Equal("ROME", UI.SourceName.text);
        Assert.Equal("Select Destination", UI.SelectText.text);
    }

    [Fact]
    public void CustomJobFindsTheRouteFillsTheCardAndStartsIt()
    {
        CustomMap();
        // Point 5, PRAGUE, has a route from point 2. The card shows one of four pay amounts, 112 m
        // and 7:00 min, enables Next and shows that route object.
        Run("click MapSelection.SelectPoint 5");
        Assert.Equal("PRAGUE", UI.DestinationName.text);
        Assert.Equal("Rome", UI.SourceText.text);
        Assert.Equal("Prague", UI.DestinationText.text);
        Assert.Contains(UI.JobMoneyText.text, new[] { "€ 600", "€ 800", "€ 1000", "€ 1200" });
        Assert.Equal("112 m", UI.JobDistance.text);
        Assert.Equal("7:00 min", UI.JobTime.text);
        Assert.True(UI.NextButton.interactable);
        Assert.True(Play.City[2].City[2].activeSelf);
        // The first Next shows the job info panel, and the second starts the job in city 2 with
        // mission index 2.
        Run("click UIAnimation.OnMapNext");
        Assert.True(UI.CustomJobInfoPanel.activeSelf);
        Run("click UIAnimation.OnMapNext", "wait 2");
        Assert.Equal("PlayOne", SceneManager.GetActiveScene().name);
        Assert.Equal(2, NewGameManager.instance._currentCityNo);
        Assert.Equal(2, NewGameManager.instance._currMissionIndex);
        Assert.True(Play.MissionActive);
        AssertNoExceptions();
    }

    [Theory]
    [InlineData(7, true)]
    [InlineData(2, false)]
    public void DestinationWithoutARouteShowsTheNoJobPromptUnlessItIsTheSource(int destination, bool prompt)
    {
        CustomMap();
        // Point 7 has no route from point 2, so the no-job prompt opens. Picking the source itself
        // gives no prompt. Neither choice sets a destination or enables Next.
        Run("click MapSelection.SelectPoint " + destination);
        Assert.Equal(prompt, UI.NoJobPrompt.activeSelf);
        Assert.False(UI.NextButton.interactable);
        Assert.Equal("DESTINATION", UI.DestinationName.text);
        Assert.Equal("Select Destination", UI.SelectText.text);
    }
}
