/*
 * Drives a map of selectable points in two scenes. In Home, tapping a point picks a city, or a
 * source and destination in custom mode, and highlights it with a sprite and a text color. In
 * PlayOne, tapping picks a mission of the current city, spawns its drop point and starts it
 * through AcceptMission. Start reads the saved city to choose the spawn point and set the first
 * highlights, and both scenes save selections through LevelClassUsable.SaveData.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MapSelection : MonoBehaviour
{
    public static MapSelection instance;

    public Sprite Selected;
    public Sprite UnSelected;
    public Color UnSelectedColor;
    public Color SelectedColor;
    public Image[] MapPoint;
    public Text[] MapPointText;
    public GameObject[] MapPointObj1;
    public GameObject[] MapPointObj2;
    public int SourcePoint;
    public int DestinationPoint;
    public bool JobSelectionActive;
    public bool debugOn;
    [Header("For Passenger")]
    public GameObject[] PickTrigger;

    /// <summary>
    /// Index into SpawnPoints, MapPoint and PickTrigger. Start overwrites it with
    /// LevelClassUsable.CityNum.
    /// </summary>
    public int MapSelected = 2;
    /// <summary>
    /// When false, picking a city in Home only highlights and saves it, without the PanelSettings
    /// and SceneThree_next calls.
    /// </summary>
    public bool IsSelectMapPlay = true;
    public void Awake()
    {
        instance = this;
    }


    void Start()
    {
        StartMath();
        
    }

    void StartMath()
    {
        
        MapSelected = LevelClassUsable.instance.CityNum;
        // SpawnPoints needs an entry for every city index.
        PlayManager.instance.SpawnPoint = PlayManager.instance.SpawnPoints[MapSelected];
        // Custom mode draws its own highlights, so the saved city is marked only in normal mode.
        // Only the sprite changes here, not the text color.
        if ((SceneManager.GetActiveScene().name == "Home") && !UIAnimation.instance.IsCustomModeActive) 
        {
            
           
                MapPoint[MapSelected].sprite = Selected;
            
        }

        // When job selection is shown, every point starts unselected before the player spawns.
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            if (JobSelectionActive)
            {
                for (int i = 0; i < MapPoint.Length; i++)
                {
                    MapPoint[i].sprite = UnSelected;

                }
            }
            PlayManager.instance.SpawnOnStart();
        }

        if (debugOn)
        {
            Debug.Log("map seleceted city = " + MapSelected);
        }
    }

    /// <summary>
    /// In Home, PointIndex is a city index. In PlayOne, PointIndex is a mission index within the
    /// current city.
    /// </summary>
    public void SelectPoint(int PointIndex)
    {
        if (SceneManager.GetActiveScene().name == "Home")
        {
            if (UIAnimation.instance.IsCustomModeActive)
            {
                
                // Both flags can be set. A destination pick resets and redraws the source too, so
                // source and destination stay marked together.
                if (UIAnimation.instance.SelectSource)
                {
                    ResetMapPoint();
                    SourcePoint = PointIndex;
                    SelectedMapPoint(SourcePoint);
                }
                if (UIAnimation.instance.SelectDestination)
                {
                    ResetMapPoint();
                    DestinationPoint = PointIndex;
                    SelectedMapPoint(SourcePoint);
                    SelectedMapPoint(DestinationPoint);
                }
                // UIAnimation receives the index whichever flag is set.
                UIAnimation.instance.SelectJob(PointIndex);
                
            }
            else
            {

                ResetMapPoint();
                SelectedMapPoint(PointIndex);
                // StartMath in the next scene reads this city choice.
                LevelClassUsable.instance.CityNum = PointIndex;
                if (IsSelectMapPlay)
                {
                    PlayManager.instance.PanelSettings(26);
                    PlayManager.instance.SceneThree_next();
                }
            }
        }

        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            // RoadNumber holds the mission index, and the destination city comes from that
            // mission's data. For example, CityNum 2 and PointIndex 1 use
            // _gmMissionsLevels[2]._missions[1].
            LevelClassUsable.instance.RoadNumber = PointIndex;
            LevelClassUsable.instance.DestinationCity = NewGameManager.instance._gmMissionsLevels[LevelClassUsable.instance.CityNum]._missions[PointIndex].DesCityNum;
            NewGameManager.instance._currentCityNo = LevelClassUsable.instance.CityNum;
            NewGameManager.instance._currMissionIndex = PointIndex;
            PlayManager.instance.ActiveRoute(LevelClassUsable.instance.CityNum, LevelClassUsable.instance.RoadNumber, true);

            // Spawns NewGameManager's drop-point prefab at this mission's drop position with no
            // rotation.
            Instantiate(NewGameManager.instance._dropPoint, NewGameManager.instance._gmMissionsLevels[LevelClassUsable.instance.CityNum]._missions[PointIndex]._dropPoint.position, Quaternion.identity);

            if (JobSelectionActive)
            {
                for (int i = 0; i < MapPoint.Length; i++)
                {
                    MapPoint[i].sprite = UnSelected;

                }
                MapPoint[PointIndex].sprite = Selected;
            }

            

            // Runs after the route and drop point exist, and reads the RoadNumber set above.
            AcceptMission();
           
        }
        // Runs in both scenes, persisting CityNum in Home or RoadNumber and DestinationCity in
        // PlayOne.
        LevelClassUsable.instance.SaveData();
    }


    public void ResetMapPoint()
    {
        // The two arrays are cleared separately, so they may differ in length.
        for (int i = 0; i < MapPoint.Length; i++)
        {
            MapPoint[i].sprite = UnSelected;

        }

        for (int i = 0; i < MapPointText.Length; i++)
        {
            MapPointText[i].color = UnSelectedColor;

        }

    }

    void SelectedMapPoint(int PointIndex)
    {
        MapPoint[PointIndex].sprite = Selected;
        MapPointText[PointIndex].color = SelectedColor;
    }
    /// <summary>
    /// Unmarks one point and then re-marks SourcePoint, so the source stays visible even when it is
    /// the point passed in.
    /// </summary>
    public void UnSelectMapPoint(int PointIndex)
    {
        
        MapPoint[PointIndex].sprite = UnSelected;
        MapPointText[PointIndex].color = UnSelectedColor;
        SelectedMapPoint(SourcePoint);
    }

    public void SelectMission(int MissionNumber)
    {

    }

    void AcceptMission()
    {
        // The timer and the fuel fill both receive the same mission _timers value.
        TImerScript.instance.ConvertSecondsToMinutes(NewGameManager.instance._gmMissionsLevels[LevelClassUsable.instance.CityNum]._missions[LevelClassUsable.instance.RoadNumber]._timers);
        PlayManager.instance.MissionSelectActive(false);
        PlayManager.instance.AcceptMission();
        PlayManager.instance.PlayerHoltGo();
        PlayManager.instance.MissionActive = true;
        FuelSystem.instance.FillFuel(NewGameManager.instance._gmMissionsLevels[LevelClassUsable.instance.CityNum]._missions[LevelClassUsable.instance.RoadNumber]._timers);
        TImerScript.instance.startCounter = true;
        // Switches CityManagerClass to the destination city chosen in SelectPoint.
        CityManagerClass.instance.SwitchCity(LevelClassUsable.instance.DestinationCity);
        PlayManager.instance.DoubleClaim.interactable = true;
        PlayManager.instance.DoubleClaimPanel.SetActive(false);
        LevelClassUsable.instance.CompleteSafe(1);
        PickTriggerActive();
    }

    public void PickTriggerActive()
    {
        // PickTrigger needs one entry per city index.
        PickTrigger[LevelClassUsable.instance.CityNum].SetActive(true);
    }
}
