// Driving (scene 2): pause, lights, doors, zones, trailers, full map, music, hints, loading, cameras.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example;
using SolvaRel.SimpleFileBrowser.Scripts;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DrivingControlsTests : GameTest
{
    PlayManager Play => PlayManager.instance;
    UIAnimation UI => UIAnimation.instance;
    /// <summary>
    /// The position is read afresh on each use, so a copy kept in a local is a snapshot that later
    /// reads are compared against.
    /// </summary>
    Vector3 Bus => Play.playerIns.transform.position;

    // From the main menu to Berlin's driving level, engine on, the first job taken if job.
    void Drive(bool job = true)
    {
        Load(0);
        Run("click PlayManager.SceneTwo", "wait 2", "click MapSelection.SelectPoint 0", "wait 2");
        if (job)
        {
            Run("click MapSelection.SelectPoint 0");
        }
        Run("click PlayManager.PlayGame", "wait 0.2");
    }

    /// <summary>
    /// Unity's bool conversion is false for a missing or destroyed object, so this gives "null"
    /// instead of reading name from it.
    /// </summary>
    static string Name(Object o) => o ? o.name : "null";

    [Fact]
    public void EscapePausesTheDriveAndSettingsBackResumesIt()
    {
        Drive();
        // Half a second of gas gives the bus speed before the pause, so a position that holds
        // still for the next half second shows time has stopped. Two Escape presses in a row must
        // still end paused.
        Run("axis Vertical 1", "wait 0.5", "key escape", "key escape", "wait 0.5");
        Vector3 paused = Bus;
        Run("wait 0.5");
        Assert.Equal(paused, Bus);
        Assert.True(Time.timeScale == 0f && Play.PausePanel.activeSelf && !Play.MiniMap.activeSelf);

        // Gas is still held, so the bus passing the paused z proves the drive resumed, with the
        // pause panel gone and the minimap, play and timer panels back.
        Run("click UIAnimation.SettingsToGarage", "wait 0.5");
        Assert.True(Time.timeScale == 1f && Bus.z > paused.z && !Play.PausePanel.activeSelf && Play.MiniMap.activeSelf);
        Assert.True(Play.PlayPanel.activeSelf && Play.TimerPanel.activeSelf && Play.MiniButton.activeSelf && !Play.SettingPanel.activeInHierarchy);
        Run("key escape", "wait 0.1");
        Assert.True(Time.timeScale == 0f && Play.PausePanel.activeSelf);
        AssertNoExceptions();
    }

    [Fact]
    public void HeadlightsHornGearAndHandbrakeWork()
    {
        Drive();
        Vector3 start = Bus;
        // One GearChange click leaves GearUp for reverse: GearUp turns false, GBI shows instead of
        // GFI, and the reverse sound plays.
        Run("click PlayManager.HeadLightON", "click PlayManager.HornPlay", "click PlayManager.GearChange");
        Assert.True(Play.PlayerController.headLightsOn && Play.HeadLight_On_UI.GetComponent<Image>().enabled
            && Play.playerIns.GetComponent<SoundManager>().Horn.isPlaying);
        Assert.True(!Play.GearUp && Play.GBI.activeSelf && !Play.GFI.activeSelf && Play.ReverceSound.isPlaying);
        // In reverse, a held Vertical of 1 must carry the bus more than half a metre toward lower
        // z within a second.
        Run("axis Vertical 1", "wait 1");
        Assert.True(Bus.z < start.z - 0.5f, Bus + " from " + start);
        Run("click PlayManager.GearChange", "click PlayManager.HeadLightON");
        Assert.True(Play.GearUp && Play.GFI.activeSelf && !Play.ReverceSound.isPlaying);
        Assert.False(Play.PlayerController.headLightsOn || Play.HeadLight_On_UI.GetComponent<Image>().enabled);

        // After a second of forward gas the handbrake holds the bus still for half a second with
        // the axis still held. A second click must let it gain over a metre in 1.5 s.
        Run("wait 1", "click PlayManager.HandBreackButton");
        Vector3 held = Bus;
        Run("wait 0.5");
        Assert.Equal(held, Bus);
        Run("click PlayManager.HandBreackButton", "wait 1.5");
        Assert.True(Bus.z > held.z + 1f);
        AssertNoExceptions();
    }

    [Theory]
    [InlineData("TurnLeft", true, false, true)]
    [InlineData("TurnRight", false, true, false)]
    [InlineData("TurnBothOn", true, true, true)]
    [InlineData("TurnBothOn", true, true, false)]
    public void IndicatorsBlinkTheirLightsAndArrowsUntilSwitchedOff(string button, bool left, bool right, bool meshLight)
    {
        Drive();
        // The TurnBothOn rows run once with each light kind.
        Play.UseMeshLight = meshLight;
        LightManager lights = Play.LightMan;
        // State joins four flags: left light, right light, left arrow, right arrow. With meshLight
        // a light counts as on when its renderer's material is named BackLightOn. Otherwise every
        // object in LightLeft or LightRight must be active. A lit TurnLeft reads
        // "TrueFalseTrueFalse".
        string State() => string.Concat(new[] { lights.MeshRenderLeft, lights.MeshRenderRight }.Select((m, i) => meshLight
            ? Name(m.material) == "BackLightOn" : (i == 0 ? lights.LightLeft : lights.LightRight).All(l => l.activeSelf)))
            + Play.LeftIn.GetComponent<Image>().enabled + Play.RightIn.GetComponent<Image>().enabled;
        List<string> seen = new List<string>();
        Run("click PlayManager." + button);
        for (int i = 0; i < 12; i++)
        {
            Run("wait 0.1");
            seen.Add(State());
        }
        string on = left + "" + right + left + right, off = "FalseFalseFalseFalse";
        // Twelve samples over 1.2 s must hold exactly the off and on states, off ordered first. So
        // in every sample the lights and the arrows switch together.
        Assert.Equal(new[] { off, on }, seen.Distinct().OrderBy(x => x != off));
        // Clicking the same button again switches it off. After 1.1 s, every sample over a further
        // 1.2 s must stay dark.
        Run("click PlayManager." + button, "wait 1.1");
        for (int i = 0; i < 6; i++)
        {
            Run("wait 0.2");
            Assert.Equal(off, State());
        }
        AssertNoExceptions();
    }

    [Fact]
    public void BusDoorTogglesAndOpensByItselfForBoarding()
    {
        Drive();
        ManagerOnTruck truck = Play.TruckManager;
        // Each DoorActiveCall flips the door, and 1.5 s is enough for it to land exactly on the
        // DoorOpen marker or back on DoorClose.
        Run("click ManagerOnTruck.DoorActiveCall", "wait 1.5");
        Assert.Equal(truck.DoorOpen.transform.position, truck.Door.transform.position);
        Run("click ManagerOnTruck.DoorActiveCall", "wait 1.5");
        Assert.Equal(truck.DoorClose.transform.position, truck.Door.transform.position);

        // Eight seconds of gas with the job taken reach the pickup. There the first PassangerNum
        // slot fills and DoorOn turns true without a click.
        Run("axis Vertical 1", "wait 8");
        Assert.True(Play.PassangerNum[0] && truck.DoorOn);
        AssertNoExceptions();
    }

    [Fact]
    public void BusDoorWithFewerPassengersThanSeatsStaysForTheButton()
    {
        Drive();
        // With one passenger set, the fifth slot stays empty and the door does not open by itself.
        Run("set SelectTrailerTriggerScript.PassangerCount 1", "axis Vertical 1", "wait 8");
        Assert.True(Play.PassangerNum[0] && !Play.PassangerNum[4] && !Play.TruckManager.DoorOn);
        AssertNoExceptions();
    }

    [Fact]
    public void DepotDoorsSlideOpenWhileTheBusIsInsideAndCloseAfter()
    {
        Drive(false);
        AutoDoor depot = Find<AutoDoor>();
        // rest is the left door's closed x from its marker. widest keeps the lowest x seen, since
        // the left door slides toward lower x.
        float rest = depot.LeftDoorPos.transform.position.x, widest = rest;
        Run("axis Vertical 1");
        // Eighty samples 0.1 s apart cover eight seconds of driving. By the end the door must have
        // opened at least 0.3 m, then be shut with both doors back on their markers.
        for (int i = 0; i < 80; i++)
        {
            Run("wait 0.1");
            widest = Mathf.Min(widest, depot.LeftDoor.transform.position.x);
        }
        Assert.True(widest < rest - 0.3f, widest.ToString());
        Assert.False(depot.DoorOn);
        Assert.Equal(new[] { depot.LeftDoorPos.transform.position, depot.RightDoorPos.transform.position }, new[] { depot.LeftDoor.transform.position, depot.RightDoor.transform.position });
        AssertNoExceptions();
    }

    /// <summary>
    /// Each row gives a trigger type, the order of active building counts, and how many Building
    /// clones are left. Enter load goes 0 to 3 one at a time, Enter and Stay unload go 3 to 0, and
    /// Exit unload jumps from 3 to 0. Only the Enter rows leave three clones.
    /// </summary>
    [Theory]
    [InlineData(LoadUnLoad.TriggerType.Enter, new[] { 0, 1, 2, 3 }, 3)]
    [InlineData(LoadUnLoad.TriggerType.Enter, new[] { 3, 2, 1, 0 }, 3)]
    [InlineData(LoadUnLoad.TriggerType.Stay, new[] { 3, 2, 1, 0 }, 0)]
    [InlineData(LoadUnLoad.TriggerType.Exit, new[] { 3, 0 }, 0)]
    public void ZoneSwitchesItsBuildingsAsTheBusDrivesThrough(LoadUnLoad.TriggerType trigger, int[] shown, int copies)
    {
        Drive();
        LoadUnLoad zone = Find<LoadUnLoad>();
        zone.ActiveTrigger = trigger;
        zone.SpawnActive = true;
        GameObject[] buildings = zone.LoadList;
        if (shown[0] == 3)
        {
            // An unload zone switches off its own list; its load list is empty.
            zone.Load = false;
            zone.UnLoad = true;
            zone.LoadList = new GameObject[0];
            foreach (GameObject building in buildings)
            {
                building.SetActive(true);
            }
        }
        List<int> counts = new List<int>();
        Run("axis Vertical 1");
        // Sampling every 0.05 s until the bus passes z = 160 crosses the whole zone. Distinct
        // keeps first appearances in order, so the order of the counts is checked as well as their
        // set.
        while (Bus.z < 160f)
        {
            Run("wait 0.05");
            counts.Add(buildings.Count(b => b.activeSelf));
        }
        Assert.Equal(shown, counts.Distinct());
        // Clones are found by name: a Building prefix plus the (Clone) suffix that Instantiate
        // adds.
        Assert.Equal(copies, Host.SceneObjects().Count(o => o.name.StartsWith("Building") && o.name.EndsWith("(Clone)")));
        AssertNoExceptions();
    }

    [Fact]
    public void ZoneDestroysFinishTaggedTrafficAndListsItsChildren()
    {
        Drive(false);
        LoadUnLoad zone = Find<LoadUnLoad>();
        zone.DestroyActive = true;
        // A pooled car placed on the zone must still exist after 0.1 s and be gone by 0.3 s.
        // Unity's bool conversion makes the destroyed car read false.
        GameObject car = Find<ObjectPoolScript>().GetPooledObject();
        car.transform.position = zone.transform.position;
        car.SetActive(true);
        Run("wait 0.1");
        Assert.True(car);
        Run("wait 0.2");
        Assert.False(car);

        // The zone's LoadList here is its children. After both lists and GetList are cleared,
        // GetObjectList must point GetList at the zone's own object and refill both lists with
        // those children.
        GameObject[] children = zone.LoadList;
        zone.GetList = null;
        zone.LoadList = zone.UnLoadList = new GameObject[0];
        Run("click LoadUnLoad.GetObjectList");
        Assert.Equal(zone.gameObject, zone.GetList);
        Assert.Equal(new[] { children, children }, new[] { zone.LoadList, zone.UnLoadList });
        AssertNoExceptions();
    }

    [Fact]
    public void TrailersSwitchOnlyWithoutACoachBusAndTheJobPicksItsTrailer()
    {
        Drive(false);
        TrailerManager trailer = Play.TrailerM;
        // While the coach bus is active, TrailerNext changes nothing.
        Run("click PlayManager.TrailerNext");
        Assert.Equal(0, trailer.CurrentTrailer);

        Run("set PlayManager.CoachBusActive false");
        // TrailerSet 1 shows the trailer with loader 1 and the second wheel set. Next then wraps
        // from 1 to 0, Pre goes back to 1, and loader and wheels follow each time.
        Run("click PlayManager.TrailerSet 1");
        Assert.True(trailer.Trailer.activeSelf && trailer.PlayerLoader[1].activeSelf && !trailer.PlayerLoader[0].activeSelf
            && trailer.wheelsActive2[0].activeSelf && !trailer.wheelsActive1[0].activeSelf);
        Run("click PlayManager.TrailerNext");
        Assert.True(trailer.CurrentTrailer == 0 && trailer.PlayerLoader[0].activeSelf && trailer.wheelsActive1[0].activeSelf);
        Run("click PlayManager.TrailerPre");
        Assert.True(trailer.CurrentTrailer == 1 && trailer.PlayerLoader[1].activeSelf);

        // Taking job 1 sets the TrailerManager of PlayerTrailer[0] to trailer 1, with only loader
        // 1 shown.
        Run("click MapSelection.SelectPoint 1");
        TrailerManager city = Play.PlayerTrailer[0].GetComponent<TrailerManager>();
        Assert.True(city.CurrentTrailer == 1 && city.PlayerLoader[1].activeSelf && !city.PlayerLoader[0].activeSelf);
        AssertNoExceptions();
    }

    [Fact]
    public void FullMapStopsTimeOverTheBusSwitchesZoomAndViewAndTheMinimapKeepsItsCorner()
    {
        Drive();
        // Opening the full map freezes time and enables the map camera at CamValue4x. The camera
        // sits at FullMapHeight over the bus's x and z.
        Run("axis Vertical 1", "wait 1", "click UIAnimation.FullMapActive true");
        Camera map = UI.FullMapCamera;
        Assert.True(Time.timeScale == 0f && UI.FullMapPanel.activeSelf && map.enabled && map.orthographicSize == UI.CamValue4x);
        Assert.Equal(new Vector3(Bus.x, UI.FullMapHeight, Bus.z), map.transform.position);
        // FullMapSwitchView 4 toggles between the two zoom sizes and swaps the zoom icon.
        // SwitchMapView toggles between the satellite and top-down images.
        Run("click UIAnimation.FullMapSwitchView 4");
        Assert.True(map.orthographicSize == UI.CamValue2x && UI.ZoomImage.sprite == UI.ZoomOutSprite);
        Run("click UIAnimation.FullMapSwitchView 4");
        Assert.True(map.orthographicSize == UI.CamValue4x && UI.ZoomImage.sprite == UI.ZoomInSprite);
        Run("click UIAnimation.SwitchMapView");
        Assert.True(UI.IsSetteliteMapUse && UI.MapImage.sprite == UI.SetteliteImage);
        Run("click UIAnimation.SwitchMapView");
        Assert.True(!UI.IsSetteliteMapUse && UI.MapImage.sprite == UI.TopDownImage);
        Run("click UIAnimation.FullMapActive false");
        Assert.True(Time.timeScale == 1f && !UI.FullMapPanel.activeSelf && !map.enabled);

        RectTransform rect = Play.MiniMap.GetComponent<RectTransform>();
        // corner saves the minimap's anchors as the scene set them. The last assert pins them at
        // (0.75, 0.7), away from the centred anchors a new RectTransform starts with.
        Vector2[] corner = { rect.anchorMin, rect.anchorMax };
        // While the static isFullScreen is true, MiniMapCall centres both anchors. Once it is
        // false, MapClick restores the saved corner.
        bl_MiniMap.isFullScreen = true;
        Run("click PlayManager.MiniMapCall");
        Assert.Equal(new[] { new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f) }, new[] { rect.anchorMin, rect.anchorMax });
        bl_MiniMap.isFullScreen = false;
        Run("click PlayManager.MapClick");
        Assert.Equal(corner, new[] { rect.anchorMin, rect.anchorMax });
        Assert.Equal(new Vector2(0.75f, 0.7f), corner[0]);
        AssertNoExceptions();
    }

    [Fact]
    public void BuiltInSongsPlayAndPauseFromTheirButtons()
    {
        Drive();
        LoadedSongs songs = Find<LoadedSongs>();
        AudioSource music = songs.playersong;
        // After play2 then play3, only the third song plays. Its button reads Pause and shows
        // PauseImage, the second reverts to Play, and the bus body stays kinematic while the panel
        // is open.
        Run("click UIAnimation.MusicPanelActive true", "click LoadedSongs.PlaySongs1 play2", "click LoadedSongs.PlaySongs1 play3");
        Assert.True(music.isPlaying && music.clip == songs.songs1[2] && songs.BtnTxt[2].text == "Pause" && songs.BtnTxt[1].text == "Play");
        Assert.Equal(new[] { "PlayImage", "PlayImage", "PauseImage", "PlayImage" }, songs.PlayButton.Select(b => Name(b.sprite)));
        Assert.True(Name(songs.PlaySelectImage[2].sprite) == "PlaySelectSprite" && Play.PlayerRB.isKinematic);

        Run("click LoadedSongs.PlaySongs1 play3", "wait 1.5");
        Assert.True(!music.isPlaying && songs.PlayButton.All(b => Name(b.sprite) == "PlayImage") && songs.BtnTxt[2].text == "Play");
        // A second play3 click pauses. Closing the panel then stops the music, hides
        // PlayPauseButton and frees the body.
        Run("click UIAnimation.MusicPanelActive false", "wait 1.5");
        Assert.False(music.isPlaying || UI.PlayPauseButton.activeSelf || Play.PlayerRB.isKinematic);

        Run("click UIAnimation.PlayPauseMusicCall", "wait 0.1");
        Assert.True(music.isPlaying && Name(UI.MusicPlayButtonImage.sprite) == "MusicPauseImage");
        Run("click UIAnimation.PlayPauseMusicCall", "wait 1.5");
        Assert.True(!music.isPlaying && Name(UI.MusicPlayButtonImage.sprite) == "MusicPlayImage");

        // A song that ends while play is on starts again once, a second later.
        music.clip.length = 1f;
        // Traced: the song starts at once and ends at 1 s, restarts near 2 s and is playing at 2.5
        // s. It ends again near 3 s, so the check at 3.5 s finds it stopped.
        Run("click UIAnimation.PlayPauseMusicCall", "wait 2.5");
        Assert.True(music.isPlaying);
        Run("wait 1");
        Assert.False(music.isPlaying);
        AssertNoExceptions();
    }

    /// <summary>
    /// Rows: the bare tag kept, the bare tag deleted between listing and selection, and the tag
    /// followed by 80 spaces kept. Both kept rows expect the same prefs, label and playback.
    /// </summary>
    [Theory]
    [InlineData(false, 0)]
    [InlineData(true, 0)]
    [InlineData(false, 80)]
    public void GalleryMusicIsPickedFromTheFileBrowserAndPlays(bool fileGone, int tagLength)
    {
        // DemoCaller reads the file as a length-prefixed string: 'I' reads as 73, so 80 more bytes
        // make the read succeed.
        string folder = Directory.CreateTempSubdirectory("busmusic").FullName;
        // The temp folder starts empty, so the browser must list this one file and nothing else.
        File.WriteAllText(Path.Combine(folder, "tune.mp3"), "ID3" + new string(' ', tagLength));
        Drive();
        DemoCaller caller = Find<DemoCaller>();
        // The path is set on the prefab's browser before opening, so the browser the click spawns
        // starts in the temp folder.
        caller.FileBrowserPrefab.GetComponent<FileBrowser>().DefaultPath = folder;
        Run("click UIAnimation.MusicPanelActive true", "click DemoCaller.openwait");
        Assert.True(caller.FileLoading.text == "Loading..." && !UI.MusicFileBrowsButton.interactable);
        Run("wait 0.3");
        FileBrowser browser = Find<FileBrowser>();
        string tune = Path.Combine(folder, "tune.mp3");
        Assert.Equal(new[] { tune }, browser.Files);
        // Deleting after the listing but before SelectFile leaves the selection pointing at a
        // missing file.
        if (fileGone)
        {
            File.Delete(tune);
        }
        browser.SelectFile(0);
        Run("wait 1.2");
        // A missing file leaves both prefs and pathtxt1 empty. Otherwise they hold the full path
        // and the bare file name.
        string name = fileGone ? "" : "tune.mp3";
        Assert.Equal(new[] { fileGone ? "" : tune, name, name }, new[] { PlayerPrefs.GetString("path"), PlayerPrefs.GetString("MusicName"), Find<MusicPlaySR>().pathtxt1.text });
        AudioSource music = UI.MusicAudioSource;
        // The clip takes the file name without its extension. In every row exactly one path
        // string:: line is logged.
        Assert.True(fileGone ? music.clip.name != "tune" : music.isPlaying && music.clip.name == "tune");
        Assert.Single(Log, l => l.StartsWith("path string::"));

        // ResetBtn restores the label and the browse button. CloseBtn hides the canvas, shows the
        // play/pause button and sets musicactivereuse, and OpenFileButton opens a browser again.
        Run("click ResetBtn.m_YourFirstButton");
        Assert.True(caller.FileLoading.text == "Play Gallery Music" && UI.MusicFileBrowsButton.interactable);
        Run("click CloseBtn.m_YourFirstButton");
        Assert.True(!UI.MusicCanvas.activeSelf && UI.PlayPauseButton.activeSelf && UI.musicactivereuse);
        Run("click DemoCaller.OpenFileButton true");
        Assert.True(Find<FileBrowser>() && !UI.MusicFileBrowsButton.interactable);
        Directory.Delete(folder, true);
        AssertNoExceptions();
    }

    [Fact]
    public void HintsShowOnceAndClosingOneQueuesTheNext()
    {
        Load(0);
        // Custom mode with source 0 and destination 1, confirmed by two OnMapNext clicks, starts
        // the mission in which the hints appear.
        Run("click PlayManager.ActiveCustomMode 1", "click PlayManager.SceneTwo", "wait 2", "click UIAnimation.SelectSourcePoint",
            "click MapSelection.SelectPoint 0", "click UIAnimation.SelectDestinationPoint", "click MapSelection.SelectPoint 1",
            "click UIAnimation.OnMapNext", "click UIAnimation.OnMapNext", "wait 2");
        Assert.True(Play.IsCustomMode && Play.MissionActive);
        GameObject[] hints = { UI.MinimapTapPanel, UI.EngineTapPanel, UI.MusicTapPanel };
        // One digit per hint, in the order minimap, engine, music, so "010" means only the engine
        // hint is up.
        string Shown() => string.Concat(hints.Select(h => h.activeSelf ? "1" : "0"));
        Run("click UIAnimation.TapMiniMapAnimate true");
        Assert.Equal("100", Shown());
        Run("click UIAnimation.TapMiniMapAnimate false");
        Assert.Equal("010", Shown());
        // Closing the engine hint hides everything. The music hint appears only between 1.5 s and
        // 2.1 s later.
        Run("click UIAnimation.TapEngineAnimate false", "wait 1.5");
        Assert.Equal("000", Shown());
        Run("wait 0.6");
        Assert.Equal("001", Shown());
        // Once each hint has been seen, asking for any of them again leaves all three hidden.
        Run("click UIAnimation.TapMusicAnimate false", "click UIAnimation.TapMiniMapAnimate true",
            "click UIAnimation.TapEngineAnimate true", "click UIAnimation.TapMusicAnimate true");
        Assert.Equal("000", Shown());
        AssertNoExceptions();
    }

    [Fact]
    public void SceneChangeShowsTheLoadingScreenWithItsProgress()
    {
        Load(0);
        PlayManager garage = Play;
        Run("click PlayManager.SceneTwo");
        Assert.True(garage.LoadingScreen.activeSelf);
        List<string> progress = new List<string>();
        // The garage PlayManager was kept before the change because Play later refers to the Home
        // scene's one. Frames are stepped until the scene changes, capped at 200.
        while (SceneManager.GetActiveScene().name == "garage" && progress.Count < 200)
        {
            Commands.Frame();
            // garage turns false once destroyed. Only frames with a progress label are recorded,
            // as text and fill joined, such as "30% 0.3".
            if (garage && UI.Progress_Text.text != "")
            {
                progress.Add(UI.Progress_Text.text + " " + UI.LoadingFill.fillAmount);
                Assert.True(garage.LoadingScreen.activeSelf);
            }
        }
        Commands.Frame();
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        // The fill must track the label, 0%, 30% and 60% against 0, 0.3 and 0.6, in that order.
        Assert.Equal(new[] { "0% 0", "30% 0.3", "60% 0.6" }, progress.Distinct());
        Assert.False(Play.LoadingScreen.activeSelf);
        AssertNoExceptions();
    }

    [Fact]
    public void CamerasSkewTheMainViewAndTheMapCameraRidesTheBus()
    {
        Drive();
        Assert.Equal(new[] { 5f, 5f }, new[] { Camera.main.projectionMatrix[0, 2], Camera.main.projectionMatrix[1, 2] });
        // SetCameraChild parents the minimap camera to the bus, and no earlier log line may
        // mention MirrorCameraScript.
        Run("click MiniMapManager.SetCameraChild");
        Assert.Equal(Play.playerIns.transform, Find<MiniMapManager>()._mapCamera.transform.parent);
        Assert.DoesNotContain(Log, line => line.Contains("MirrorCameraScript"));

        // A MirrorReflectionScript whose parent Frame holds no other child must log the sibling
        // error within one frame.
        GameObject lone = new GameObject("LoneMirror");
        lone.transform.SetParent(new GameObject("Frame").transform);
        lone.AddComponent<MirrorReflectionScript>();
        Commands.Frame();
        Assert.Contains("Error: Child script (MirrorCameraScript) should be in sibling object", Log);
        AssertNoExceptions();
    }
}
