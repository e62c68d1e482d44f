// The start: each scene, built as the example builds it, starts with no exception.
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Every test starts at scene 0, drives the menus with Run and checks the active scene name and the
/// UI texts.
/// </summary>
public class StartTests : GameTest
{
    [Fact]
    public void MainMenuShowsTheGuestNameAndTheMoney()
    {
        Load(0);
        Assert.Equal("garage", SceneManager.GetActiveScene().name);
        Assert.Equal("Welcome Guest", PlayManager.instance.PlayerNameText.text);
        // The gold text shows Scenes.Data.Money.item as its string.
        Assert.Equal(Scenes.Data.Money.item.ToString(), PlayManager.instance.GoldText.text);
        AssertNoExceptions();
    }

    [Fact]
    public void ShopShowsTheFirstVehicleAndItsPrice()
    {
        Load(0);
        // The command carries a trailing "#" note and still switches to the shop.
        Run("click PlayManager.SceneTwo   # as README's sessions write it", "wait 2");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.Equal(GameData.BusNames[0], PlayManager.instance.NameText.text);
        Assert.Contains(GameData.BusPrices[0].ToString(), PlayManager.instance.PriceText.text);
        AssertNoExceptions();
    }

    [Fact]
    public void DrivingLevelPutsTheBusAtTheChosenCitysSpawnPoint()
    {
        Load(0);
        Run("click PlayManager.SceneTwo", "wait 2", "click MapSelection.SelectPoint 3", "wait 2");
        Assert.Equal("PlayOne", SceneManager.GetActiveScene().name);
        Vector3 bus = PlayManager.instance.playerIns.transform.position;
        // SelectPoint 3 must put the bus within 1 unit of CityOrigin(3); the position string is
        // the failure message.
        Assert.True(Vector3.Distance(bus, GameData.CityOrigin(3)) < 1f, bus.ToString());
        AssertNoExceptions();
    }

    [Fact]
    public void QuitButtonSavesTheCoinsShownForTheNextStart()
    {
        Load(0);
        // A gift's coins are credited and shown, not saved.
        Run("click PlayManager.GetMoreGold 300");
        Assert.Equal(10000, PlayerPrefs.GetInt("MyMoney"));
        // Only QuitGame writes the shown 10300, that is 10000 + 300, to prefs.
        Run("click PlayManager.QuitGame");
        AssertNoExceptions();
        // Host.Reset and Scenes.Register rebuild everything, so the next Load is a fresh start
        // that reads the saved coins.
        Host.Reset();
        Scenes.Register();
        Load(0);
        Assert.Equal("10300", PlayManager.instance.GoldText.text);
    }

    [Fact]
    public void ShowFollowsAPathThroughFieldsAndComponentsAndPrintsAMatrix()
    {
        Load(0);
        Run("click PlayManager.SceneTwo", "wait 2");
        // show follows the dotted path through a field to a property and prints the last name with
        // its value.
        Assert.Equal("DriveButton.interactable = True", Run("show PlayManager.DriveButton.interactable"));
        // After NextVehicle the drive button is no longer interactable.
        Run("click PlayManager.NextVehicle");
        Assert.Equal("DriveButton.interactable = False", Run("show PlayManager.DriveButton.interactable"));
        // A path step can also name a component, here the Image on TouchOn.
        Assert.Equal("TouchOn.Image.enabled = True", Run("show PlayManager.TouchOn.Image.enabled"));
        // A matrix prints row by row with five decimals, with rows separated by " | ".
        Assert.StartsWith("projectionMatrix = 1.00000 0.00000 0.00000 0.00000 | 0.00000 1.00000", Run("show Camera.projectionMatrix"));
        AssertNoExceptions();
    }
}
