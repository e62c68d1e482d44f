/*
 * Runs the menus, driving session and progress of a Unity vehicle game from one MonoBehaviour
 * singleton, branching on whether the active scene is "Home", "garage" or "PlayOne". Awake
 * publishes the instance, Start runs GameStart, and LateUpdate runs GameUpdate every frame.
 * GameStart restores PlayerPrefs state (first run, saved scene, custom and free mode, controls,
 * tutorial), binds the vehicle chosen in LevelClassUsable and opens a panel layout through
 * PanelSettings. GameUpdate mirrors engine, speed and steering state and, in PlayOne, runs the
 * mission, camera-view and distance checks. Money moves between LevelClassUsable.GameMoney and the
 * Gold field, mission data comes from NewGameManager's current city and mission index, and scene
 * changes go through LoadSceneCall.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class PlayManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; other methods here reach the manager through it, and a later PlayManager
    /// that wakes overwrites it.
    /// </summary>
    public static PlayManager instance;

    /// <summary>
    /// Touch buttons whose pressed flags resetInput clears in PlayOne on every panel change.
    /// </summary>
    [Space(10)]
    [SerializeField]
    RCCMobileButtons UIButtons;

    /// <summary>
    /// When true and the pause panel is hidden, GameUpdate turns on the controller's steering-wheel
    /// control each frame; in every other case it forces that control off.
    /// </summary>
    public bool SteeringGet;
    /// <summary>
    /// When true, CheckMissionStatus runs GetSpeedFine each frame of an active mission.
    /// </summary>
    public bool UseSpeedFine;
    /// <summary>
    /// When true, every trailer call here (TrailerOff, GetTrailer, hiding the city trailer, cycling
    /// trailers) is skipped, and MissionSelectActive is allowed to show or hide the mission
    /// triggers.
    /// </summary>
    [Separator("Coach Bus Setup")]
    public bool CoachBusActive = true;
    /// <summary>
    /// Written by GearChange: true while the forward gear image is shown, false in reverse.
    /// GameStart sets it back to true.
    /// </summary>
    public bool GearUp = true;
    public float MapHight_T = 1f;
    [Separator("UI Settings")]
    public GameObject JobPanel;
    public GameObject TimerPanel;
    public GameObject MiniMap;
    public GameObject MiniButton;
    public GameObject PlayPanel;
    public GameObject CompletePanel;
    public GameObject PausePanel;
    public GameObject ExitPanel;
    public GameObject SettingPanel;
    public GameObject InfoPanel;
    public GameObject StorePanel;
    public GameObject HomeGarage;
    public GameObject GarageMiddlePanel;
    public GameObject GoodsPanel;
    public GameObject TimeOutPanel;
    public GameObject ProfileTopPanel;
    public GameObject ProfileBottomPanel;
    public GameObject TruckPanel;
    public GameObject GearBack;
    public GameObject GearForward;
    /// <summary>
    /// GearChange keeps one of these two shown: GFI in forward, GBI in reverse. It reads the
    /// current gear from whether GFI is active, not from GearUp.
    /// </summary>
    public GameObject GBI;
    public GameObject GFI;
    public GameObject SettingBack;
    public GameObject FinePanel;
    public GameObject GoodsInfoPanel;
    /// <summary>
    /// Flipped by getDirection on each call.
    /// </summary>
    public bool cangoreverse;
    public GameObject PassLightOB;
    public Sprite PassLightOn;
    public Sprite PassLightOff;
    public GameObject CityMapPanel;
    public GameObject CityMapPanelCareer;
    public GameObject LoadingScreen;

    public Slider EffectSlider;
    public Slider MusicSlider;

    GameObject Driver;

    public GameObject LeftIn;
    public GameObject RightIn;
    public GameObject HeadLight_On_UI;
    public GameObject EngineStart_UI;
    public GameObject HandBrake_UI;
    public string JobTitleString = "Select A Job";

    public Slider FuelSlider;

    public GameObject SteerOn;
    public GameObject TouchOn;
    public GameObject AccelerometerOn;
    public GameObject Meter1;
    public GameObject Meter2;
    public GameObject Meter3;
    public GameObject Meter4;
    public GameObject Meter5;
    public GameObject MinMapObj;
    public GameObject MapTransform;

    public GameObject[] PassangerNum;
    public int PassangerCount;

    public Text MissionRoadText;
    public Text TravelPassangerText;
    public GameObject PassangerBoardPanel;
    /// <summary>
    /// Shown or hidden all together by MissionSelectActive, and only while CoachBusActive is true.
    /// </summary>
    public GameObject[] MissionTrigger;
    /// <summary>
    /// Started by GearChange when it shifts into reverse, stopped when it shifts back to forward.
    /// </summary>
    public AudioSource ReverceSound;

    /// <summary>
    /// Each item acts as a once-per-run flag in GameOver: 0 offers the ad panel for that failure, 1
    /// means the offer was used and the next failure ends the run. ResetSavedFailedData returns all
    /// three to 0.
    /// </summary>
    public ItemClass FuelPanel;
    public ItemClass GoodPanel;
    public ItemClass TimePanel;
    public GameObject TimeAdPanel;
    public GameObject HealthAdPanel;
    public GameObject FuelGameOverPanel;
    public GameObject BuyVehicleDemoPanel;
    public GameObject BuyVehicleDemoBottomPanel;

    public Button DoubleClaim;
    public GameObject DoubleClaimPanel;
    public Button DoubleClaimFreeMode;
    public GameObject DoubleClaimPanelFreeMode;

    /// <summary>
    /// City[c].City[m] is a route object that ActiveRoute shows or hides for city c and mission m.
    /// </summary>
    [Separator("Map Settings")]
    public System.Collections.Generic.List<CityClass> City;
    /// <summary>
    /// Only four are addressed by index: PickPointActive folds indexes 4 to 7 onto 0 to 3 before
    /// using one.
    /// </summary>
    public GameObject[] PickPoints;
    Vector2 MapMin;
    Vector2 MapMax;

    [Separator("PlayerXP Settings")]
    public float xp;
    /// <summary>
    /// Lost goods health as money, set by GetDamageFine and capped at 1000.
    /// </summary>
    public float GoodsDamage;
    /// <summary>
    /// Distance to the drop point as shown by GetDistance, in km units at 250 world units or more
    /// and in m units below that.
    /// </summary>
    public float NewDistace;
    public Image PlayerImage;
    public Sprite PlayerGuestImage;
    public Text PlayerNameText;
    public Text NameText;
    public Text PriceText;
    public Text PriceText1;
    public Text PriceDollerText;
    public Text DistanceText;
    public Text SpeedText;
    public Text GoldText;
    public Text[] GoldTextElement;
    public Text SpeedFineText;
    public Text GoodsTitleText;
    public Text GoodsTitleLevelCompleteText;
    public Text GoodsInfoText;
    public Text GoodsInfoTimeText;
    public Text GoodsInfoDistanceText;
    public Text GoodsInfoPassangerText;
    public Text JobTitleText;
    public Text JobDistanceText;
    public Text JobCashText;
    public GameObject PauseDetailPanel;
    public string PlayerName;

    public string[] TruckName;
    public Slider GoodsDamageSlider;
    public string InCityFine = "Regular speed limit = 50 KMPH\nTotal Fine = 500 €";
    public string OutCityFine = "Regular speed limit = 80 KMPH\nTotal Fine = 1000 €";
    /// <summary>
    /// Base maximum of the goods health slider. AcceptMission adds 20 per vehicle index, and free
    /// mode and HideFreeModeObjects use it as is.
    /// </summary>
    public float MaxHealth = 100f;
    public float MinDamage = 5f;
    /// <summary>
    /// Coin price per vehicle, indexed by CurrentTruck. BuyTruck sets an entry to 0 once bought,
    /// and CheckTruckPrefs counts zero entries as owned vehicles.
    /// </summary>
    public int[] TruckPrice;
    public string[] TruckDollerPrice;
    /// <summary>
    /// Working copy of LevelClassUsable.GameMoney: GetGold copies it in from there, SetGold and
    /// GetMoreGold write it back. GetSpeedFine changes it without writing GameMoney.
    /// </summary>
    public int Gold = 200;
    public float[] speedlimit = { 50, 50, 50, 50, 80 };
    /// <summary>
    /// Amount of the last speeding fine shown on the fine panel: 100 for 100 to 110 km/h, 500 above
    /// 110.
    /// </summary>
    public float CurruntFine = 100;
    // The speeding fines taken on this drive; the delivery charges and settles them.
    public int SpeedFines;
    /// <summary>
    /// Copied from PlayerController.speed every LateUpdate in PlayOne while a player object exists.
    /// The fine, distance and achievement checks compare it in km/h.
    /// </summary>
    public float speed = 0;
    /// <summary>
    /// Both limits are only shown in the fine text; the charge thresholds in GetSpeedFine are the
    /// fixed 100 and 110.
    /// </summary>
    public float InCityLimit;
    public float OutCityLimit;
    public int fuelTank = 100;
    /// <summary>
    /// Saved under "Preview" on scene changes: 1 when leaving Home or garage, 0 when leaving
    /// PlayOne through SceneThree or SceneThree_next.
    /// </summary>
    public int ShowPreview = 1;
    /// <summary>
    /// Loaded from the "Tutorial" key in GameStart, or written there as the default on first run; 1
    /// turns on the tutorial steps.
    /// </summary>
    public int TutorialOn = 1;
    public GameObject BuyInGarage;

    public Button DriveButton;
    public GameObject QualityPanel;
    [Space(10)]
    public bool UseMeshLight = true;
    /// <summary>
    /// World units per displayed km. For example, a distanceTravelled of 1250 gives 1250 / 500 =
    /// 2.5, shown as "2.5".
    /// </summary>
    public float MeterDivision = 500f;
    /// <summary>
    /// Coins per displayed km in free mode: 2.5 km × 10 pays 25 coins in SaveTravelDistance.
    /// </summary>
    public float DistaceRewardMultiple = 10f;

    [Header("VEHICLE BUY PANEL")]
    public Purchaser IAPClass;
    /// <summary>
    /// Maps a vehicle index to the index of the buy panel that BuyVehiclePanelCheck shows for it.
    /// </summary>
    public int[] VehicleBuyPanelNum;
    public GameObject[] VehicleBuyPanel;

    [Separator("Real Time Settings")]
    public GameObject SpawnPoint;
    /// <summary>
    /// Both arrays are indexed by MapSelection.instance.MapSelected. SpawnOnStart uses the custom
    /// set only in PlayOne with custom mode on.
    /// </summary>
    public GameObject[] SpawnPoints;
    public GameObject[] CustomSpawnPoints;
    public GameObject currentMissionTrigger;
    /// <summary>
    /// One object per vehicle. After CurrentSelectTruck only the entry at CurrentTruck is active,
    /// and PlayerReference binds its components.
    /// </summary>
    public GameObject[] playerTruck;
    /// <summary>
    /// Indexed by city number, not by trailer type. TrailerUnload hides the current city's entry.
    /// </summary>
    public GameObject[] PlayerTrailer;
    /// <summary>
    /// Trailer shown by TrailerM. TrailerNext and TrailerPre wrap it around the length of
    /// TrailerM.PlayerLoader.
    /// </summary>
    public int CurrentTrailer;
    public int CurrentTruck;
    /// <summary>
    /// Set by ActiveRoute to the mission whose route was last toggled.
    /// </summary>
    public int MissionNum;
    /// <summary>
    /// Gates the fuel, fine, distance, mission info and quality panel logic. SceneThree and
    /// SceneThree_next clear it when leaving PlayOne.
    /// </summary>
    public bool MissionActive = false;
    public bool PauseGame;
    /// <summary>
    /// Camera view number: 6 hides the meters and the driver in CheckCamView, and 1 makes
    /// StartCameraUI pick layout 25.
    /// </summary>
    public int CameraCount;
    /// <summary>
    /// Saved drop count plus one, worked out in MissionUiTrigger.
    /// </summary>
    public int dropCount;

    /// <summary>
    /// Turn-signal flags read by the blink loops in IndecatorOn. The hazard state sets all three.
    /// </summary>
    private bool turnLeftOn;
    private bool turnRightOn;
    private bool turnBothOn;
    private bool EngineStartOn;
    /// <summary>
    /// Tracks the profile info panel that PanelSettings(11) toggles on each call.
    /// </summary>
    private bool InfoPanelON;
    /// <summary>
    /// Makes tutorial step 2 fire only once after the engine first runs following GameStart.
    /// </summary>
    private bool AccelActive;
    /// <summary>
    /// Mirrors the "ThisScene" key: 0 after HomeCall, 1 after SceneTwo, 2 after SceneThree.
    /// GameStart uses it to choose the first layout.
    /// </summary>
    private int ActiveScene;

    public Button NextVehicle;
    public Button PrevVehicle;

    public AnimateSystem AnimateGarageCamera;

    [Separator("Tutorial Settings")]
    public GameObject TutorialPanel;
    public GameObject StartTut;
    public GameObject AcceleratorTut;
    public GameObject TrailerTut;
    public GameObject MapTut;
    public GameObject NewTut;

    [Separator("Achievements Setup")]
    public bool firstCargoKey = false;
    public bool FirstSpeedKey = false;
    public bool FiveKey = false;
    public bool TenKey = false;
    public bool TwoCargoKey = false;
    public bool FiveCargoKey = false;
    public bool FourCityKey = false;
    public bool FirstPerchaseKey = false;
    public bool ThreeNoDamageKey = false;
    public bool TwoCityCargo = false;
    public bool SecondSpeedKey;

    /// <summary>
    /// Parallel row texts filled by JobStatus. CourierCompany's length sets the row count, so every
    /// other array here, TrailerImage, and the current city's mission list need at least that many
    /// entries.
    /// </summary>
    [Separator("Job Settings")]
    public Text[] CourierCompany;
    public Text[] CourierName;
    public Text[] CourierType;
    public Text[] TypeName;
    public Text[] CourierDest;
    public Text[] CourierTime;
    public Text[] CostText;
    public Text CityNameText;
    public string CityName;
    public string[] CurCityName;
    public Image[] TrailerImage;
    public Sprite[] TrailerSprite;
    /// <summary>
    /// MissionContinue counts entries whose SelectImage is enabled, and GetJobDetail asks each one
    /// to refresh its lock state.
    /// </summary>
    public MissionButtonScript[] getAllMissionScript;
    public LevelClass levelData;

    [Separator("Start Camera Setup")]
    public Transform[] T1;
    public Transform[] T2;
    public Transform[] T3;
    public Transform[] T4;

    [Separator("Purchase Setup")]
    public GameObject SpacialOfferButton;
    public GameObject SpacialOfferPanel;
    public Text SpacialOfferTimer;
    public GameObject unclockTrucksButton;
    public GameObject unclockJobsButton;
    public Button unclockJobsButton2;
    public Button unclockTrucksButton1;
    public Button unclockTrucksButton2;
    public Button unclockTrucksButton3;
    public GameObject NoCoinPromptPanel;
    public GameObject IAPSuccesPrompt;
    public GameObject IAPOtherSuccesPrompt;
    public GameObject SpacialOfferSuccess;
    public GameObject IAPJobSuccesPrompt;
    public GameObject IAPVehicleSuccesPrompt;
    public bool AdAvailable;

    /// <summary>
    /// Filled by PlayerReference from the selected vehicle, and only in PlayOne; methods that use
    /// them assume that scene.
    /// </summary>
    [Header("Player Reference")]
    public GameObject playerIns;
    public Rigidbody PlayerRB;
    public ManagerOnTruck TruckManager;
    public TrailerManager TrailerM;
    public RCCCarControllerV2 PlayerController;
    public LightManager LightMan;
    public TotalRevenueBonus TotalRev;
    public JobMoneyBonus JobBonus;
    public DistanceBonus DistBonus;
    public TotalTImeBonus TimeBonus;

    [Separator("Scene Settings")]
    RCCCameraOrbit CamOrbit;
    public RCCCamManager CamManager;
    public RCCCarCamera CarSelect;

    /// <summary>
    /// Read from the "IsCustomMode" key in GameStart. It selects the custom spawn points, the
    /// custom cash table and the custom city map panel.
    /// </summary>
    [Header("Custom Mode")]
    public bool IsCustomMode;

    /// <summary>
    /// Read from the "IsFreeMode" key in GameStart. Free mode skips the ad offers on failure, pays
    /// coins per distance and turns off fuel use.
    /// </summary>
    [Header("Free Mode")]
    public bool IsFreeMode;
    /// <summary>
    /// Career-only objects, hidden in free mode and shown in career unless custom mode is on.
    /// FreeModeObjectActive gets the opposite state.
    /// </summary>
    public GameObject[] FreeModeObject;
    public GameObject[] FreeModeObjectActive;
    /// <summary>
    /// Gates CalclulateDistance, which otherwise leaves distanceTravelled and LastPosition
    /// untouched.
    /// </summary>
    public bool UseDistanceCalc;
    /// <summary>
    /// Lifetime free-mode distance in world units, loaded and saved under "FreemodeTotalDistance".
    /// </summary>
    public float FreeDistanceTravelled;
    /// <summary>
    /// Distance of the current ride in world units. In free mode SaveTravelDistance turns it in
    /// place into the coin amount, which FreeModeCompleteClaim then pays.
    /// </summary>
    public float distanceTravelled;
    /// <summary>
    /// distanceTravelled divided by MeterDivision, with one decimal, as shown in the travel texts.
    /// </summary>
    public string TotalTravel;
    public Text TravelledText;
    public Text FreeTravelledText;
    public GetMeshArray GiftSpawner;
    [Header("Gift Spawn")]
    public int GiftNum = 40;
    /// <summary>
    /// When true, HideFreeModeObjects asks GiftSpawner to spawn gifts as free mode starts.
    /// </summary>
    public bool IsSpawnGiftInStart = true;

    /// <summary>
    /// Build index last passed to LoadSceneCall.
    /// </summary>
    [SerializeField]
    int scenenum;
    AsyncOperation asyncOperation;
    /// <summary>
    /// When true, scene loads go through asyncSceneCall, which drives the loading bar; otherwise
    /// they call SceneManager directly.
    /// </summary>
    [Header("Loading")]
    public bool UseLoadProgress = true;

    /// <summary>
    /// Its interstitial is shown at the start of MissionUiTrigger.
    /// </summary>
    [Header("Facebook Reference")]
    public InterstitialAdTest FBad;

    /// <summary>
    /// Achievement ids indexed by GoogleAchivementCall: GoogleAchivementsCheckAll uses 0 to 16,
    /// BuyTruck 19 and the speed check 20, so the array needs at least 21 entries.
    /// </summary>
    [Header("Google Achivement Ids")]
    public string[] GoogleAchivementId;

    [Header("Editor/Test Use")]
    public bool debugOn;
    /// <summary>
    /// Marker moved onto the player each frame CalclulateDistance runs; the next frame's distance
    /// is measured from it.
    /// </summary>
    public GameObject LastPosition;

    /// <summary>
    /// Sprite built from the last downloaded profile picture. It is kept across downloads, so a
    /// failed fetch while signed in still shows the previous one.
    /// </summary>
    private Sprite _myImage;
    private float timetaken = 0;
    private float minutes = 0;
    private float seconds = 60;

    /// <summary>
    /// Scratch strings for the mission texts built by GetMissionInfo and MissionUiTrigger.
    /// </summary>
    private string JobDetail;
    private string cityInfo;
    private string Company;
    private string PassengerInfo;
    private string Distance;
    private string Destination;
    private string Cash;
    private string DesTime;

    void Awake()
    {
        // Awake runs before any Start in the loaded scene, so Start methods can already use
        // PlayManager.instance.
        instance = this;
    }

    void Start()
    {
        GameStart();
    }

    void LateUpdate()
    {
        // Runs after every Update, so the engine and speed values read in GameUpdate come from
        // this frame's vehicle update.
        GameUpdate();
    }

    public void PlayerReference()
    {
        // CurrentTruck and playerIns always follow the saved vehicle index. The components are
        // bound only in PlayOne, where the vehicle is also activated and handed to the car camera
        // if one is set.
        CurrentTruck = LevelClassUsable.instance.PlayerNumber.item;
        playerIns = playerTruck[LevelClassUsable.instance.PlayerNumber.item];
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            PlayerRB = playerTruck[CurrentTruck].GetComponent<Rigidbody>();
            TruckManager = playerTruck[CurrentTruck].GetComponent<ManagerOnTruck>();
            TrailerM = playerTruck[CurrentTruck].GetComponent<TrailerManager>();
            PlayerController = playerTruck[CurrentTruck].GetComponent<RCCCarControllerV2>();
            LightMan = playerIns.GetComponent<LightManager>();
            CamManager = FindObjectOfType<RCCCamManager>();
            if (CarSelect)
            {
                CarSelect.playerCar = playerIns.transform;
            }
            playerIns.SetActive(true);
        }
    }

    void GameStart()
    {
        // A missing FirstTimeStart key means first run: it is set to 1 and the vehicle data is
        // reset and saved. A stored 0 also resets and saves, on every start while it stays 0.
        if (PlayerPrefs.HasKey("FirstTimeStart"))
        {
            if (PlayerPrefs.GetInt("FirstTimeStart") == 0)
            {
                LevelClassUsable.instance.ResetVehicle();
                LevelClassUsable.instance.SaveData();
            }
        }
        else
        {
            PlayerPrefs.SetInt("FirstTimeStart", 1);
            LevelClassUsable.instance.ResetVehicle();
            LevelClassUsable.instance.SaveData();
        }
        // The saved vehicle index picks CurrentTruck. PlayerReference then binds that vehicle's
        // components, and CurrentSelectTruck leaves only that vehicle active.
        CurrentTruck = LevelClassUsable.instance.PlayerNumber.item;
        playerIns = playerTruck[LevelClassUsable.instance.PlayerNumber.item];
        PlayerReference();
        CurrentSelectTruck();
        if (SceneManager.GetActiveScene().name == "Home")
        {
            // In Home the garage camera moves along its path to the chosen vehicle.
            AnimateGarageCamera.PathDirection(CurrentTruck, true);
        }
        GearUp = true;
        // The minimap's own anchors, restored by MapClick and MiniMapCall out of full screen.
        MapMin = MiniMap.GetComponent<RectTransform>().anchorMin;
        MapMax = MiniMap.GetComponent<RectTransform>().anchorMax;
        SpacialPurchaseCheck();
        ExitPanel.SetActive(false);
        LoadingScreen.SetActive(false);
        // The hand-brake object is kept active with its image off, because HandBreackButton treats
        // that image's enabled state as the brake flag.
        if (!HandBrake_UI.activeInHierarchy)
        {
            HandBrake_UI.SetActive(true);
            HandBrake_UI.GetComponent<Image>().enabled = false;
        }

        // "ThisScene" picks a first layout: 1 gives gameplay, 2 gives the store layout (16), any
        // other value the garage layout (0). The scene-name branch below calls PanelSettings
        // again, and the last call decides what stays visible.
        if (!PlayerPrefs.HasKey("ThisScene"))
        {
            ActiveScene = 0;
            PlayerPrefs.SetInt("ThisScene", ActiveScene);
        }
        else
        {
            ActiveScene = PlayerPrefs.GetInt("ThisScene");
        }
        if (ActiveScene == 1)
        {
            PanelSettings(1);
        }
        else if (ActiveScene == 2)
        {
            PanelSettings(16);
        }
        else
        {
            PanelSettings(0);
        }
        // Custom mode comes from the stored key. In PlayOne it also starts the custom job at once
        // through UIAnimation.
        if (PlayerPrefs.GetInt("IsCustomMode") == 1)
        {
            IsCustomMode = true;
            UIAnimation.instance.IsCustomModeActive = true;
            if (SceneManager.GetActiveScene().name == "PlayOne")
            {
                UIAnimation.instance.StartCustomJob();
            }
        }
        else
        {
            IsCustomMode = false;
            UIAnimation.instance.IsCustomModeActive = false;
        }
        if (PlayerPrefs.GetInt("IsFreeMode") == 1)
        {
            IsFreeMode = true;
        }
        else
        {
            IsFreeMode = false;
        }
        // Home gets the store layout and the first-purchase demo. The garage gets the garage
        // layout, stores 0 for both mode keys (the fields keep their loaded values) and applies
        // the saved controls. Any other scene gets the gameplay layout and the free or career
        // objects.
        if (SceneManager.GetActiveScene().name == "Home")
        {
            PanelSettings(16);
            FirstBuyDemo();
        }
        else if (SceneManager.GetActiveScene().name == "garage")
        {
            PanelSettings(0);
            ActiveFreeMode(0);
            ActiveCustomMode(0);
            CheckControls();
        }
        else
        {
            PanelSettings(1);
            HideFreeModeObjects();
        }
        // The tutorial flag is written once from the inspector default, then read back on later
        // starts.
        if (!PlayerPrefs.HasKey("Tutorial"))
        {
            PlayerPrefs.SetInt("Tutorial", TutorialOn);
        }
        else
        {
            TutorialOn = PlayerPrefs.GetInt("Tutorial");
        }
        // Restores Time.timeScale to 1 in case the previous scene was left paused.
        GameContinue();
        PlayerUpdate();
        // GetPlayerProfile shows the "PlayerName" entry; AchivementCheck and the block below then
        // write the same text from the "name" entry or the signed-in user, so the last write is
        // what stays shown.
        GetPlayerProfile();
        AchivementCheck();
        GooglePlayGames.PlayGamesPlatform.Activate();
        // Outside PlayOne a signed-in user's name is saved under "name" and shown. Otherwise
        // sign-in is tried, and the callback falls back to the stored name or a guest greeting.
        if (SceneManager.GetActiveScene().name != "PlayOne")
        {
            if (Social.localUser.authenticated)
            {
                PlayerPrefs.SetString("name", Social.localUser.userName);
                PlayerName = PlayerPrefs.GetString("name");
                PlayerNameText.text = PlayerName;
            }
            else
            {
                Social.localUser.Authenticate((bool success) =>
                {
                    if (Social.localUser.authenticated)
                    {
                        PlayerPrefs.SetString("name", Social.localUser.userName);
                        PlayerName = PlayerPrefs.GetString("name");
                        PlayerNameText.text = PlayerName;
                    }
                    else if (PlayerPrefs.GetString("name") == string.Empty || PlayerPrefs.GetString("name") == null)
                    {
                        PlayerName = "Welcome Guest";
                        PlayerNameText.text = PlayerName;
                    }
                    else
                    {
                        PlayerName = PlayerPrefs.GetString("name");
                        PlayerNameText.text = PlayerName;
                    }
                });
            }
        }
        else if (SceneManager.GetActiveScene().name == "Home")
        {
            PlayerName = PlayerPrefs.GetString("name");
            PlayerNameText.text = PlayerName;
        }
        // Clears the accelerator tutorial latch and both speeding latches, so the first overspeed
        // in this scene is charged.
        AccelActive = false;
        SpeedLimitFifty = false;
        SpeedLimitEighty = false;
        // JobStatus fills the job list for the current city; CheckTruckPrice fills the vehicle
        // price texts, but only while the truck panel is visible.
        JobStatus();
        CheckTruckPrice();
    }

    void GameUpdate()
    {
        // The engine flag is read only in PlayOne with a player; in other scenes EngineStartOn
        // keeps its last value, false at start.
        if (SceneManager.GetActiveScene().name == "PlayOne" && playerIns != null)
        {
            EngineStartOn = PlayerController.engineRunning;
        }
        // While the engine runs, its icon is shown unless the pause panel is up.
        if (EngineStartOn)
        {
            if (PausePanel.activeInHierarchy)
            {
                EngineStart_UI.GetComponent<Image>().enabled = false;
            }
            else
            {
                EngineStart_UI.SetActive(true);
                EngineStart_UI.GetComponent<Image>().enabled = true;
            }
            // Tutorial step 2 fires once, on the first frame the engine is running.
            if (TutorialOn == 1 && !AccelActive)
            {
                AccelActive = true;
                TutorialSetting(2);
            }
        }
        else
        {
            EngineStart_UI.GetComponent<Image>().enabled = false;
        }
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            if (playerIns != null)
            {
                speed = PlayerController.speed;
            }
            // SteeringGet is applied every frame, so toggling it, or opening the pause panel,
            // changes the controller on the next LateUpdate.
            if (SteeringGet)
            {
                if (!PausePanel.activeInHierarchy)
                {
                    PlayerController.steeringWheelControl = true;
                }
                else
                {
                    PlayerController.steeringWheelControl = false;
                }
            }
            else
            {
                PlayerController.steeringWheelControl = false;
            }

            // CheckMissionStatus uses the speed copied above, so it runs after that copy.
            CheckMissionStatus();
            CheckCamView();
            CalclulateDistance();
        }
    }

    #region Save Function
    public void getDirection()
    {
        cangoreverse = !cangoreverse;
    }
    public void CheckControls()
    {
        // ControlsSet 1 is the steering wheel, 2 touch buttons, 3 the accelerometer. Only the
        // matching indicator is left active, and in PlayOne the controller flags and SteeringGet
        // follow. With no stored key, 2 is saved without changing indicators or controller.
        if (PlayerPrefs.HasKey("ControlsSet"))
        {
            int ControlsType = PlayerPrefs.GetInt("ControlsSet");
            if (ControlsType == 1)
            {
                SteerOn.SetActive(true);
                TouchOn.SetActive(false);
                AccelerometerOn.SetActive(false);
                if (SceneManager.GetActiveScene().name == "PlayOne")
                {
                    PlayerController.steeringWheelControl = true;
                    PlayerController.useAccelerometerForSteer = false;
                    SteeringGet = true;
                }
            }
            else if (ControlsType == 2)
            {
                SteerOn.SetActive(false);
                TouchOn.SetActive(true);
                AccelerometerOn.SetActive(false);
                if (SceneManager.GetActiveScene().name == "PlayOne")
                {
                    PlayerController.steeringWheelControl = false;
                    PlayerController.useAccelerometerForSteer = false;
                    SteeringGet = false;
                }
            }
            else if (ControlsType == 3)
            {
                SteerOn.SetActive(false);
                TouchOn.SetActive(false);
                AccelerometerOn.SetActive(true);
                if (SceneManager.GetActiveScene().name == "PlayOne")
                {
                    PlayerController.steeringWheelControl = false;
                    PlayerController.useAccelerometerForSteer = true;
                    SteeringGet = false;
                }
            }
        }
        else
        {
            PlayerPrefs.SetInt("ControlsSet", 2);
        }
    }
    void AchivementCheck()
    {
        // Builds the Google Play Games client config (saved games, email, server auth code, ID
        // token), initialises the platform with it and activates it before the name and picture
        // are read.
        GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
        .EnableSavedGames()
        .RequestEmail()
        .RequestServerAuthCode(false)
        .RequestIdToken()
        .Build();

        GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        GooglePlayGames.PlayGamesPlatform.Activate();

        // A signed-in name is saved under "name" and shown; otherwise the stored name is shown, or
        // a guest greeting when it is empty.
        if (Social.localUser.authenticated)
        {
            PlayerPrefs.SetString("name", Social.localUser.userName);
            PlayerNameText.text = PlayerPrefs.GetString("name");
        }
        else
        {
            if (PlayerPrefs.GetString("name") == string.Empty || PlayerPrefs.GetString("name") == null)
            {
                PlayerName = "Welcome Guest";
                PlayerNameText.text = PlayerName;
            }
            else
            {
                PlayerNameText.text = PlayerPrefs.GetString("name");
            }
        }
        // The profile picture is fetched after the name is set up.
        StartCoroutine(downloadImg());
    }

    public void showMyAchievement()
    {
        // Signed in: the achievements list opens at once. Otherwise sign-in runs, the name text
        // briefly shows the result, and on success the method calls itself, now taking the
        // signed-in branch, stores the name and restarts the picture download.
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    PlayerNameText.text = "Authenticate Success";
                }
                else
                {
                    PlayerNameText.text = "Authenticate Failed";
                }
                if (Social.localUser.authenticated)
                {
                    showMyAchievement();
                    PlayerPrefs.SetString("name", Social.localUser.userName);
                    PlayerName = Social.localUser.userName;
                    PlayerNameText.text = PlayerName;
                }
                else
                {
                    PlayerName = "Welcome Guest";
                    PlayerNameText.text = PlayerName;
                }
                StartCoroutine(downloadImg());
            });
        }
    }
    public void GooglePlayPlateformActiveManually()
    {
        // Sign-in result only changes the shown name: the user's name on success, a guest greeting
        // on failure.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                PlayerNameText.text = Social.localUser.userName;
            }
            else
            {
                PlayerNameText.text = "Welcome Guest";
            }
        });
    }


    private IEnumerator downloadImg()
    {
        // Signed out, or a failed download, gives the guest sprite. A successful download replaces
        // _myImage with a sprite of the full picture, pivot at its centre.
        if (Social.localUser.authenticated)
        {
            // A 1×1 placeholder; LoadImageIntoTexture resizes it to the downloaded image.
            Texture2D texture = new Texture2D(1, 1);
            WWW www = new WWW(GooglePlayGames.PlayGamesPlatform.Activate().GetUserImageUrl());

            yield return www;

            // Sign-in is checked again after the download, since it can change while the coroutine
            // waits.
            if (www != null && string.IsNullOrEmpty(www.error) && Social.localUser.authenticated)
            {
                if (debugOn)
                {
                    Debug.Log("Downloading12345...");
                }
                www.LoadImageIntoTexture(texture);
            }
            else
            {
                if (debugOn)
                {
                    Debug.Log("Downloading5555555...");
                }
                texture = null;
            }
            // A sprite is built only from a downloaded picture.
            if (texture != null)
            {

                _myImage = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }
            if (_myImage != null && Social.localUser.authenticated)
            {
                PlayerImage.sprite = _myImage;
            }
            else
            {
                PlayerImage.sprite = PlayerGuestImage;
            }
        }
        else
        {
            PlayerImage.sprite = PlayerGuestImage;
        }
        StopCoroutine(downloadImg());
    }

    public void ResetSaveData()
    {
        // Deletes every PlayerPrefs key, then rebuilds and saves the vehicle data. Keys such as
        // FirstTimeStart, ThisScene and ControlsSet come back with defaults the next time
        // GameStart and CheckControls run.
        PlayerPrefs.DeleteAll();
        Debug.Log("Data Reset Done");
        LevelClassUsable.instance.ResetVehicle();
        LevelClassUsable.instance.SaveData();
    }
    #endregion
    #region Scene Manager
    public void MoreGames(string AppLink)
    {
        Application.OpenURL(AppLink);
    }
    public void SceneOne()
    {
        // Sets the main camera to clear to plain black.
        Camera.main.clearFlags = CameraClearFlags.SolidColor;
        Camera.main.backgroundColor = Color.black;
    }

    public void SceneTwo()
    {
        // Stores ThisScene 1 so the next GameStart opens the gameplay layout, then loads build
        // index 1 after a one-second wait behind the loading screen.
        PlayerPrefs.SetInt("ThisScene", 1);
        ActiveScene = PlayerPrefs.GetInt("ThisScene");
        LoadingScreen.SetActive(true);
        if (SceneManager.GetActiveScene().name == "Home" || SceneManager.GetActiveScene().name == "garage")
        {
            ShowPreview = 1;
            PlayerPrefs.SetInt("Preview", ShowPreview);
        }
        StartCoroutine(LoadLevelOneAfter(1f));
    }
    public void SceneThree()//Play Button from Map
    {
        // PauseRetry counts up and resets when it reaches 2, so stored values alternate: 0 becomes
        // 1, then 1 becomes 2 and is reset to 0.
        PlayerPrefs.SetInt("PauseRetry", PlayerPrefs.GetInt("PauseRetry") + 1);
        if (PlayerPrefs.GetInt("PauseRetry") >= 2)
        {
            PlayerPrefs.SetInt("PauseRetry", 0);
        }
        // ThisScene 2 makes the next GameStart start on the store layout. The ad counters are
        // cleared so the next run offers every ad again.
        PlayerPrefs.SetInt("ThisScene", 2);
        ActiveScene = PlayerPrefs.GetInt("ThisScene");
        ResetSavedFailedData();
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            MissionActive = false;
        }
        LoadingScreen.SetActive(true);
        // The preview flag is 1 when coming from Home or garage and 0 when coming from PlayOne,
        // then build index 2 is loaded.
        if (SceneManager.GetActiveScene().name == "Home" || SceneManager.GetActiveScene().name == "garage")
        {
            ShowPreview = 1;
            PlayerPrefs.SetInt("Preview", ShowPreview);
        }
        else
        {
            ShowPreview = 0;
            PlayerPrefs.SetInt("Preview", ShowPreview);
        }
        if (UseLoadProgress)
        {
            LoadSceneCall(2);
        }
        else
        {
            SceneManager.LoadScene(2);
        }
    }

    public void SceneThree_next()//Start Next Level Button
    {
        // Follows the same steps as SceneThree, clearing MissionActive before the counters are
        // reset.
        PlayerPrefs.SetInt("PauseRetry", PlayerPrefs.GetInt("PauseRetry") + 1);
        if (PlayerPrefs.GetInt("PauseRetry") >= 2)
        {
            PlayerPrefs.SetInt("PauseRetry", 0);
        }
        PlayerPrefs.SetInt("ThisScene", 2);
        ActiveScene = PlayerPrefs.GetInt("ThisScene");
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            MissionActive = false;
        }
        ResetSavedFailedData();
        LoadingScreen.SetActive(true);
        if (SceneManager.GetActiveScene().name == "Home" || SceneManager.GetActiveScene().name == "garage")
        {
            ShowPreview = 1;
            PlayerPrefs.SetInt("Preview", ShowPreview);
        }
        else
        {
            ShowPreview = 0;
            PlayerPrefs.SetInt("Preview", ShowPreview);
        }
        if (UseLoadProgress)
        {
            LoadSceneCall(2);
        }
        else
        {
            SceneManager.LoadScene(2);
        }
    }

    public void Retry()
    {
        // Reloads build index 1 through SceneTwo, whatever scene is active.
        SceneTwo();
    }
    #endregion
    #region UI Function
    public void MissionContinue()
    {
        // Counts mission buttons whose selection image is enabled; exactly 5 reports the route
        // achievement.
        int completedCount = 0;
        foreach (MissionButtonScript child in getAllMissionScript)
        {
            if (child.SelectImage.enabled)
            {
                completedCount++;
            }
        }
        // The achievement is reported while route5 is missing or 0; the callback stores 1, which
        // stops the report.
        if (!PlayerPrefs.HasKey("route5") || PlayerPrefs.GetInt("route5") == 0)
        {
            if (completedCount == 5)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_03", 100f, (bool success) =>
                {
                    PlayerPrefs.SetInt("route5", 1);
                });
            }
        }
        // Returns the interface to driving, shows the current mission trigger again, releases the
        // frozen rigidbody and hides the city trailer.
        UIAnimation.instance.CompleteToGame();
        QualityPanel.SetActive(false);
        MiniMap.SetActive(true);
        MiniButton.SetActive(true);
        if (currentMissionTrigger)
        {
            currentMissionTrigger.SetActive(true);
        }
        PlayerHoltGo();
        TrailerUnload();
        // The delivery moved the player on to the destination city, whose jobs are listed now.
        NewGameManager.instance._currentCityNo = LevelClassUsable.instance.CityNum;
        JobStatus();
        if (TutorialOn == 1)
        {
            TutorialSetting(5);
        }
        // done = 1 shows every pick point with its marker; the index 0 is not used in that branch.
        PickPointActive(0, 1);
        // GetGoodsInfo flips the goods panel's visibility, so the result here depends on its state
        // before the call.
        GetGoodsInfo();
        // Clears the passenger view and door flags before switching to the passenger camera.
        TruckManager.PassangerViewShow = false;
        TruckManager.DoorOn = false;
        CamManager.PassangerCamera();
        MissionSelectActive(true);
        ResetSavedFailedData();
        // Custom mode goes back to build index 1 with HomePanel "custommap". Free mode goes home
        // with HomePanel "free". Career stays in the scene.
        if (IsCustomMode)
        {
            PlayerPrefs.SetString("HomePanel", "custommap");
            SceneTwo();
        }
        else if (IsFreeMode)
        {
            PlayerPrefs.SetString("HomePanel", "free");
            HomeCall();
        }
    }

    public void MissionContinue_levelcomp()
    {
        // Runs the same steps as MissionContinue, except the goods info panel always ends hidden:
        // whatever GetGoodsInfo toggled is closed right after.
        int completedCount = 0;
        foreach (MissionButtonScript child in getAllMissionScript)
        {
            if (child.SelectImage.enabled)
            {
                completedCount++;
            }
        }
        if (!PlayerPrefs.HasKey("route5") || PlayerPrefs.GetInt("route5") == 0)
        {
            if (completedCount == 5)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_03", 100f, (bool success) =>
                {
                    PlayerPrefs.SetInt("route5", 1);
                });
            }
        }
        UIAnimation.instance.CompleteToGame();
        QualityPanel.SetActive(false);
        MiniMap.SetActive(true);
        MiniButton.SetActive(true);
        if (currentMissionTrigger)
        {
            currentMissionTrigger.SetActive(true);
        }
        PlayerHoltGo();
        TrailerUnload();
        NewGameManager.instance._currentCityNo = LevelClassUsable.instance.CityNum;
        JobStatus();
        if (TutorialOn == 1)
        {
            TutorialSetting(5);
        }
        PickPointActive(0, 1);
        GetGoodsInfo();
        if (GoodsInfoPanel.activeInHierarchy)
        {
            GoodsInfoPanel.SetActive(false);
        }
        TruckManager.PassangerViewShow = false;
        TruckManager.DoorOn = false;
        CamManager.PassangerCamera();
        MissionSelectActive(true);
        ResetSavedFailedData();
        if (IsCustomMode)
        {
            PlayerPrefs.SetString("HomePanel", "custommap");
            SceneTwo();
        }
        else if (IsFreeMode)
        {
            PlayerPrefs.SetString("HomePanel", "free");
            HomeCall();
        }
    }

    public void FreeModeSelectPanel(string ModeString)
    {
        // Stores the name of the home panel to open under the "HomePanel" key.
        PlayerPrefs.SetString("HomePanel", ModeString);
    }
    public void FreeModeSelectPanel()
    {
        PlayerPrefs.SetString("HomePanel", "free");
    }
    public void MissionUiTrigger()
    {
        // Shows the interstitial and saves the distance before the completion panel opens. In free
        // mode that save also pays the ride coins, once per ride.
        FBad.ShowInterstitial();
        SaveTravelDistance();
        UIAnimation.instance.CompleteJob();
        SpacialPurchaseCheck();
        MiniMap.SetActive(false);
        MiniButton.SetActive(false);
        if (!CoachBusActive)
        {
            TrailerM.TrailerOff();
        }
        // The title reads "origin-destination" from the current city's current mission, shown as
        // is and in capitals.
        Destination = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].CouriorCity;
        cityInfo = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].CityName;
        GoodsTitleText.text = cityInfo + "-" + Destination;
        GoodsTitleLevelCompleteText.text = GoodsTitleText.text.ToUpper();
        // Any exception while reaching the accept button is caught and ignored, so completion goes
        // on.
        try
        {
            NewAcceptButtonScript.instance.ThisButton.interactable = false;
        }
        catch (System.Exception)
        {
        }
        // Missing keys are created as 0 and leave dropCount unchanged. With both present, the
        // DropCountCity read wins: DropCount 3 and DropCountCity 1 give dropCount 2.
        if (!PlayerPrefs.HasKey("DropCount"))
        {
            PlayerPrefs.SetInt("DropCount", 0);
        }
        else
        {
            dropCount = PlayerPrefs.GetInt("DropCount") + 1;
        }
        if (!PlayerPrefs.HasKey("DropCountCity"))
        {
            PlayerPrefs.SetInt("DropCountCity", 0);
        }
        else
        {
            dropCount = PlayerPrefs.GetInt("DropCountCity") + 1;
        }
        GoogleAchivementsCheckAll();
        // The first-job achievement is reported while FirstJobDone is missing or 0 and the user is
        // signed in; the callback stores 1.
        if (!PlayerPrefs.HasKey("FirstJobDone") || PlayerPrefs.GetInt("FirstJobDone") == 0)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_01", 100f, (bool success) =>
                {
                    PlayerPrefs.SetInt("FirstJobDone", 1);
                });
            }
        }
        // Reported on every completion with a stored DropCount of 20 or more while signed in.
        if (PlayerPrefs.GetInt("DropCount") >= 20)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_10", 100f, (bool success) =>
                {
                    PlayerPrefs.SetInt("drop5", 1);
                });
            }
        }
    }

    public void RetryTransform()
    {
        SpawnOnStart();
    }

    public void GameContinue()
    {
        // Undoes pauses from PanelSettings and GameOver, which stop time with Time.timeScale 0.
        Time.timeScale = 1;
        PauseGame = false;
    }

    public void HomeCall()
    {
        // Clears the ad counters, unpauses, stores ThisScene 0, reverses the fade tween, saves the
        // distance (paying free-mode coins once through RideSaved) and loads build index 0.
        ResetSavedFailedData();
        GameContinue();
        PlayerPrefs.SetInt("ThisScene", 0);
        ActiveScene = PlayerPrefs.GetInt("ThisScene");
        UIAnimation.instance.FadePanel.DOPlayBackwards();
        if (ActiveScene == 1 && TutorialOn == 0)
        {
            TutorialSetting(6);
        }
        SaveTravelDistance();
        LoadingScreen.SetActive(true);
        if (UseLoadProgress)
        {
            LoadSceneCall(0);
        }
        else
        {
            SceneManager.LoadSceneAsync(0);
        }
    }
    public void HomeCallLevelcomp()
    {
        // Follows the same steps as HomeCall, but the load starts one second later.
        ResetSavedFailedData();
        GameContinue();
        PlayerPrefs.SetInt("ThisScene", 0);
        ActiveScene = PlayerPrefs.GetInt("ThisScene");
        UIAnimation.instance.FadePanel.DOPlayBackwards();
        if (ActiveScene == 1 && TutorialOn == 0)
        {
            TutorialSetting(6);
        }
        SaveTravelDistance();
        LoadingScreen.SetActive(true);
        StartCoroutine(LoadLevelAfter(1f));
    }

    IEnumerator LoadLevelAfter(float delay)
    {
        // WaitForSeconds runs on scaled time, so the load only starts while Time.timeScale is
        // above 0; HomeCallLevelcomp sets it to 1 first.
        yield return new WaitForSeconds(delay);
        if (UseLoadProgress)
        {
            LoadSceneCall(0);
        }
        else
        {
            SceneManager.LoadSceneAsync(0);
        }
    }
    IEnumerator LoadLevelOneAfter(float delay)
    {
        // Scaled-time wait as well, so SceneTwo's load starts only while time runs.
        yield return new WaitForSeconds(delay);
        if (UseLoadProgress)
        {
            LoadSceneCall(1);
        }
        else
        {
            SceneManager.LoadScene(1);
        }
    }

    public void QuitGame()
    {
        // Stores a flag, then quits; Application.Quit has no effect in the editor.
        PlayerPrefs.SetInt("ChartBoostOn", 1);
        Application.Quit();
    }

    public void Gamelink()
    {
        // Opens the stored game link, or a fixed store page when the link is an empty string.
        if (Sprite_Saver._Instance.s1Link != string.Empty)
        {
            Application.OpenURL(Sprite_Saver._Instance.s1Link);
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
        }
    }
    #endregion

    public void ExitToGame()
    {
        // screenNum picks the screen to return to: 0 and 2 go from store to garage, 1 from garage
        // to store, 3 to the city map, 4 to the job page. Other values change no screen.
        ExitPanel.SetActive(false);
        UIAnimation.instance.DoReset();
        if (UIAnimation.instance.screenNum == 0)
        {
            UIAnimation.instance.StoreToGarage();
        }
        else if (UIAnimation.instance.screenNum == 1)
        {
            UIAnimation.instance.GarageToStore();
        }
        else if (UIAnimation.instance.screenNum == 2)
        {
            UIAnimation.instance.StoreToGarage();
        }
        else if (UIAnimation.instance.screenNum == 3)
        {
            UIAnimation.instance.GarageToCityMap();
        }
        else if (UIAnimation.instance.screenNum == 4)
        {
            UIAnimation.instance.GameToJobPage();
        }

        // Hides the settings fade and plays it and every exit menu tween backwards before time
        // resumes.
        UIAnimation.instance.FadeSettingPanel.gameObject.SetActive(false);

        UIAnimation.instance.FadeSettingPanel.DOPlayBackwards();
        foreach (var open in UIAnimation.instance.ExitMenu)
        {
            open.DOPlayBackwards();
        }
        // In PlayOne wheel steering comes back only when the stored mode is 1.
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            if (PlayerPrefs.GetInt("ControlsSet") == 1)
            {
                SteeringGet = true;
            }
        }
        if (debugOn)
        {
            Debug.Log("Exit To Game");
        }
        GameContinue();
    }

    void GetPlayerProfile()
    {
        // With no "PlayerName" key the guest greeting is shown. Gold is then refreshed from the
        // saved money.
        if (!PlayerPrefs.HasKey("PlayerName"))
        {
            PlayerName = "Welcome Guest";
            PlayerNameText.text = PlayerName;
        }
        else
        {
            PlayerName = PlayerPrefs.GetString("PlayerName");
            PlayerNameText.text = PlayerName;
        }
        GetGold();
    }

    public void GetGold()
    {
        // LevelClassUsable.GameMoney is the source: Gold and every gold text are refreshed from
        // it.
        Gold = LevelClassUsable.instance.GameMoney;
        GoldText.text = Gold.ToString();
        MoneyValueUpdate();
        if (debugOn)
        {
            Debug.Log("Save Gold = " + Gold);
        }
    }
    public void GetMoreGold(int money)
    {
        // Adds to the Gold field, not to GameMoney: Gold 200 plus 50 writes 250 to GameMoney, then
        // reads it back.
        Gold = Gold + money;
        LevelClassUsable.instance.GameMoney = Gold;
        GetGold();
    }

    public void SetGold()
    {
        // Writes Gold into GameMoney after it was changed here, then refreshes the texts.
        LevelClassUsable.instance.GameMoney = Gold;
        GoldText.text = Gold.ToString();
        MoneyValueUpdate();
    }

    public void MoneyValueUpdate()
    {
        // Copies the main gold text into each mirror text; an exception, such as from a null
        // entry, is caught and ignored.
        try
        {
            if (GoldTextElement.Length > 0)
            {
                foreach (var child in GoldTextElement)
                {
                    if (SceneManager.GetActiveScene().name == "PlayOne")
                    {
                        child.text = GoldText.text;
                    }
                    else
                    {
                        child.text = GoldText.text;
                    }
                }
            }
        }
        catch (System.Exception)
        {
        }
    }

    void CheckTruckPrice()
    {
        // Runs only while the truck panel is visible. It shows the name and both prices of
        // CurrentTruck and has LevelClassUsable apply the locked state.
        if (TruckPanel.activeInHierarchy)
        {
            GetGold();
            NameText.text = TruckName[CurrentTruck];
            PriceText.text = TruckPrice[CurrentTruck].ToString();
            PriceText1.text = TruckPrice[CurrentTruck].ToString();
            PriceDollerText.text = "$ " + TruckDollerPrice[CurrentTruck];

            LevelClassUsable.instance.LockedVehicle();
            // With "AdRemove" at 1 and the vehicle named "bus5", the buy panels are rechecked and
            // driving is allowed.
            if (PlayerPrefs.GetInt("AdRemove") == 1 && TruckName[CurrentTruck] == "bus5")
            {
                BuyVehiclePanelCheck();
                DriveButton.interactable = true;
            }
        }
    }

    public void BuyTruck()
    {
        // Example: Gold 1500, price 1000 leaves 500. The price becomes 0 so the vehicle counts as
        // owned, the money is written back, the purchase is saved and achievement 19 is reported.
        // Short of coins, only the no-coin prompt opens.
        if (Gold >= TruckPrice[CurrentTruck])
        {
            Gold = Gold - TruckPrice[CurrentTruck];
            TruckPrice[CurrentTruck] = 0;
            SetGold();
            LevelClassUsable.instance.BuyVehicleCall();
            LevelClassUsable.instance.SaveData();
            instance.GoogleAchivementCall(19);
        }
        else
        {
            UIAnimation.instance.NoCoinPromptGarage(true);
        }
    }
    public void BuyTruckByIAP()
    {
        // Only vehicles 3 and 4 map to store purchases; other indexes do nothing.
        if (LevelClassUsable.instance.PlayerNumber.item == 3)
        {
            IAPClass.BuyCoins12();
        }
        else if (LevelClassUsable.instance.PlayerNumber.item == 4)
        {
            IAPClass.BuyCoins13();
        }
    }
    public void BuyVehiclePanelCheck()
    {
        // Every buy panel is hidden, then the one mapped for the vehicle is shown while its
        // Vehicle item is non-zero.
        foreach (var child in VehicleBuyPanel)
        {
            child.SetActive(false);
        }
        if (LevelClassUsable.instance.Vehicle[LevelClassUsable.instance.PlayerNumber.item].item != 0)
        {
            VehicleBuyPanel[VehicleBuyPanelNum[LevelClassUsable.instance.PlayerNumber.item]].SetActive(true);
        }
        // A store purchase of vehicle 3 or 4, or unlocking all vehicles, hides every panel again.
        // For example, vehicle 3 with "iapvheicle4" at 1 shows none.
        if (LevelClassUsable.instance.PlayerNumber.item == 3 && PlayerPrefs.GetInt("iapvheicle4") == 1) {
            foreach (var child in VehicleBuyPanel) {
                child.SetActive(false);
            }
        }
        if (LevelClassUsable.instance.PlayerNumber.item == 4 && PlayerPrefs.GetInt("iapvheicle5") == 1) {
            foreach (var child in VehicleBuyPanel) {
                child.SetActive(false);
            }
        }
        if (PlayerPrefs.GetInt("UnlockAllTruck") == 1) {
            foreach (var child in VehicleBuyPanel) {
                child.SetActive(false);
            }
        }
    }

    void CheckTruckPrefs()
    {
        // The first-buy achievement is reported while FirstBuy is missing or 0, any Truck0 to
        // Truck4 flag is 1 and the user is signed in.
        CheckTruckPrice();
        if (PlayerPrefs.GetInt("FirstBuy") == 0 || !PlayerPrefs.HasKey("FirstBuy"))
        {
            if (PlayerPrefs.GetInt("Truck0") == 1 || PlayerPrefs.GetInt("Truck1") == 1 || PlayerPrefs.GetInt("Truck2") == 1 || PlayerPrefs.GetInt("Truck3") == 1 || PlayerPrefs.GetInt("Truck4") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_02", 100f, (bool success) =>
                    {
                        PlayerPrefs.SetInt("FirstBuy", 1);
                    });
                }
            }
        }
        // Zero prices count as owned vehicles; three or more report the achievement. For example,
        // prices {0, 0, 2000, 0, 5000} count 3.
        int Total = 0;
        if (PlayerPrefs.GetInt("Buy3Bus") == 0 || !PlayerPrefs.HasKey("Buy3Bus"))
        {
            foreach (int child in TruckPrice)
            {
                if (child == 0)
                {
                    Total++;
                }
            }

            if (Total >= 3)
            {
                if (Social.localUser.authenticated) {
                    Social.ReportProgress("ACHIEVEMENT_ID_09", 100f, (bool success) =>
                    {
                        PlayerPrefs.SetInt("Buy3Bus", 1);
                    });
                }
            }
        }
    }

    public void PlayGame()
    {
        RCCCarChange.instance.SelectClick();
    }

    public void MapClick()
    {
        // Full screen centres both anchors; otherwise the anchors saved in GameStart are restored.
        if (bl_MiniMap.isFullScreen)
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            MiniMap.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
        }
        else
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = MapMin;
            MiniMap.GetComponent<RectTransform>().anchorMax = MapMax;
        }
    }

    public void GearChange()
    {
        // The visible image decides the direction: forward shifts to reverse and starts the
        // reverse sound once, reverse shifts to forward and stops it.
        if (GFI.activeInHierarchy)
        {
            GBI.SetActive(true);
            GFI.SetActive(false);
            GearUp = false;

            if (!ReverceSound.isPlaying)
            {
                ReverceSound.Play();
            }
        }
        else
        {
            GBI.SetActive(false);
            GFI.SetActive(true);
            GearUp = true;

            if (ReverceSound.isPlaying)
            {
                ReverceSound.Stop();
            }
        }
    }

    public void DeclineMission()
    {
        // Unpauses and releases the rigidbody. If the job panel is up, the minimap returns and the
        // mission trigger reappears after 5 seconds.
        Time.timeScale = 1;

        PlayerHoltGo();
        if (JobPanel.gameObject.activeInHierarchy)
        {
            MiniMap.SetActive(true);
            MiniButton.SetActive(true);

            StartCoroutine(MissionTriggerActive());
        }
        if (PlayerPrefs.GetInt("ControlsSet") == 1)
        {
            SteeringGet = true;
        }
        UIAnimation.instance.JobPageToGame();
    }

    IEnumerator MissionTriggerActive()
    {
        // The wait uses scaled time, and currentMissionTrigger must be assigned when it ends.
        yield return new WaitForSeconds(5f);
        currentMissionTrigger.SetActive(true);
        StopCoroutine(MissionTriggerActive());
    }

    public void AcceptMission()
    {
        if (PlayerPrefs.GetInt("ControlsSet") == 1)
        {
            SteeringGet = true;
        }
        TutorialSetting(3);
        GoodsDamageSlider.maxValue = MaxHealth;
        // Slider maximum = MaxHealth + 20 × vehicle index, then filled. For example, MaxHealth 100
        // with vehicle 2 gives 140.
        GoodsDamageSlider.maxValue = MaxHealth + float.Parse((CurrentTruck * 20).ToString());
        GoodsDamageSlider.value = GoodsDamageSlider.maxValue;
        QualityPanel.SetActive(true);

        // If the job panel is up, the driving interface replaces it. The trailer is set for the
        // mission, and the ad counters are cleared for the new job.
        if (JobPanel.gameObject.activeInHierarchy)
        {
            JobPanel.SetActive(false);
            MiniMap.SetActive(true);
            MiniButton.SetActive(true);
            PlayPanel.SetActive(true);
            MinMapObj.SetActive(true);
        }
        ActiveOnMissionTrailer();
        UIAnimation.instance.JobPageToGame();
        ResetSavedFailedData();
    }
    public void MissionPanelActivate()
    {
        // Wheel steering is cut while the job page is up; AcceptMission and DeclineMission restore
        // it for stored mode 1.
        SteeringGet = false;
        if (!JobPanel.gameObject.activeInHierarchy)
        {
            MiniMap.SetActive(false);
            MiniButton.SetActive(false);
            UIAnimation.instance.GameToJobPage();
            // The same first-job achievement as in MissionUiTrigger, reported when the job page
            // opens.
            if (!PlayerPrefs.HasKey("FirstJobDone") || PlayerPrefs.GetInt("FirstJobDone") == 0)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_01", 100f, (bool success) =>
                    {
                        PlayerPrefs.SetInt("FirstJobDone", 1);
                    });
                }
            }
        }
    }

    private void ActiveOnMissionTrailer()
    {
        // Reads the current mission's trailer index; only without the coach bus is that trailer
        // loaded on the current city's trailer object.
        int CityNum = NewGameManager.instance._currentCityNo;
        int trailerIndex = NewGameManager.instance._gmMissionsLevels[CityNum]._missions[NewGameManager.instance._currMissionIndex]._trailerIndex;
        if (!CoachBusActive)
        {
            PlayerTrailer[CityNum].GetComponent<TrailerManager>().GetTrailer(trailerIndex);
        }
    }

    public void TutorialSetting(int step)
    {
        // Hides the tutorial panel and every tutorial step object.
        TutorialPanel.SetActive(false);
        StartTut.SetActive(false);
        AcceleratorTut.SetActive(false);
        TrailerTut.SetActive(false);
        MapTut.SetActive(false);
        NewTut.SetActive(false);
    }

    //Panel Settings
    public void PanelSettings(int panelNum)
    {
        // Every call hides this fixed set of panels and releases held touch buttons, then turns on
        // one layout. The quality panel is not in the set, so only the layouts that touch it
        // change it.
        PlayPanel.SetActive(false);
        TimerPanel.SetActive(false);
        MiniMap.SetActive(false);
        MiniButton.SetActive(false);
        GoodsPanel.SetActive(false);
        TimeOutPanel.SetActive(false);
        PausePanel.SetActive(false);
        SettingPanel.SetActive(false);
        InfoPanel.SetActive(false);
        StorePanel.SetActive(false);
        CompletePanel.SetActive(false);
        HomeGarage.SetActive(false);
        GarageMiddlePanel.SetActive(false);
        JobPanel.SetActive(false);
        ProfileTopPanel.SetActive(false);
        ProfileBottomPanel.SetActive(false);
        FinePanel.SetActive(false);
        GoodsInfoPanel.SetActive(false);
        CityMapPanel.SetActive(false);
        CityMapPanelCareer.SetActive(false);
        MinMapObj.SetActive(false);
        SettingBack.SetActive(true);
        FuelGameOverPanel.SetActive(false);
        LoadingScreen.SetActive(false);
        resetInput();
        // 0 is the garage and profile, 1 driving, 4 pause, 5 and 18 settings, 6 timeout, 7 goods
        // destroyed, 9 job page, 10 store, 11 profile toggle, 13 to 15 control modes, 16 store
        // header, 19 to 23 returns to driving, 24 city map, 26 loading, 27 fuel over. Unlisted
        // numbers and the empty cases leave only the reset state.
        switch (panelNum)
        {
            case 0:
                HomeGarage.SetActive(true);
                GarageMiddlePanel.SetActive(true);
                ProfileTopPanel.SetActive(true);
                ProfileBottomPanel.SetActive(true);

                break;

            case 1:
                // In driving, the quality panel shows during a mission and always in free mode.
                if (TutorialOn == 1)
                {
                    TutorialSetting(1);
                }
                if (MissionActive)
                {
                    QualityPanel.SetActive(true);
                }
                else
                {
                    QualityPanel.SetActive(false);
                }
                if (IsFreeMode)
                {
                    QualityPanel.SetActive(true);
                }
                MinMapObj.SetActive(true);
                PlayPanel.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;

            case 3:
                break;

            case 4://Pause
                // Stops time, marks the game paused and shows the settings panel without its back
                // button.
                Time.timeScale = 0;
                PauseGame = true;
                //Play Mode && Career Mode
                SettingPanel.SetActive(true);
                SettingBack.SetActive(false);
                PausePanel.SetActive(true);
                break;

            case 5://setting
                SettingPanel.SetActive(true);
                break;

            case 6://Timeout
                Time.timeScale = 0;
                TimeOutPanel.SetActive(true);
                break;

            case 7://GoodDestory
                Time.timeScale = 0;
                GoodsPanel.SetActive(true);
                break;

            case 8://how to play
                break;

            case 9://mission Car Select
                JobPanel.SetActive(true);
                break;

            case 10://Store
                StorePanel.SetActive(true);
                break;

            case 11://Profile
                // Each call flips the info panel and keeps the garage and profile panels shown.
                if (!InfoPanelON)
                {
                    InfoPanelON = true;
                    InfoPanel.SetActive(true);
                }
                else
                {
                    InfoPanelON = false;
                    InfoPanel.SetActive(false);
                }
                GarageMiddlePanel.SetActive(true);
                HomeGarage.SetActive(true);
                ProfileTopPanel.SetActive(true);
                ProfileBottomPanel.SetActive(true);
                break;
            case 12:
                break;
            case 13://Steer Setting from Regular Settings
                // Stores wheel steering. The pause panel stays up if the game is paused. In
                // PlayOne the controller switches to the wheel.
                PlayerPrefs.SetInt("ControlsSet", 1);
                SettingPanel.SetActive(true);
                if (PauseGame)
                {
                    SettingBack.SetActive(false);
                    PausePanel.SetActive(true);
                }
                else
                {
                    SettingBack.SetActive(true);
                    PausePanel.SetActive(false);
                }
                SteerOn.SetActive(true);
                TouchOn.SetActive(false);
                AccelerometerOn.SetActive(false);
                if (SceneManager.GetActiveScene().name == "PlayOne")
                {
                    PlayerController.useAccelerometerForSteer = false;
                    PlayerController.steeringWheelControl = true;
                    SteeringGet = true;
                }

                break;

            case 14://Touch Setting from Regular Settings
                // Stores touch buttons and turns off both the wheel and accelerometer steering in
                // PlayOne.
                PlayerPrefs.SetInt("ControlsSet", 2);
                SettingPanel.SetActive(true);
                if (PauseGame)
                {
                    SettingBack.SetActive(false);
                    PausePanel.SetActive(true);
                }
                else
                {
                    SettingBack.SetActive(true);
                    PausePanel.SetActive(false);
                }
                SteerOn.SetActive(false);
                TouchOn.SetActive(true);
                AccelerometerOn.SetActive(false);
                if (SceneManager.GetActiveScene().name == "PlayOne")
                {
                    PlayerController.steeringWheelControl = false;
                    PlayerController.useAccelerometerForSteer = false;
                }
                SteeringGet = false;
                break;

            case 15://Accelerometer Setting from Regular Settings
                // Stores accelerometer steering. In PlayOne only the accelerometer flag is set;
                // wheel control follows SteeringGet in GameUpdate.
                PlayerPrefs.SetInt("ControlsSet", 3);
                SettingPanel.SetActive(true);
                if (PauseGame)
                {
                    SettingBack.SetActive(false);
                    PausePanel.SetActive(true);
                }
                else
                {
                    SettingBack.SetActive(true);
                    PausePanel.SetActive(false);
                }
                SteerOn.SetActive(false);
                TouchOn.SetActive(false);
                AccelerometerOn.SetActive(true);
                if (SceneManager.GetActiveScene().name == "PlayOne")
                {
                    PlayerController.useAccelerometerForSteer = true;
                }
                break;

            case 16://StorePanel

                ProfileTopPanel.SetActive(true);
                if (SceneManager.GetActiveScene().name == "Home")
                {
                    TruckPanel.SetActive(true);
                }
                break;

            case 17://ChooseTruckPanel

                break;

            case 18://Settings Activate
                SettingPanel.SetActive(true);
                break;

            case 19:
                // Goods destroyed: time stops during a mission when health is at 0 or below; with
                // no mission it runs and the quality panel hides.
                if (MissionActive)
                {
                    if (GoodsDamageSlider.value <= 0)
                    {
                        Time.timeScale = 0;
                        SteeringGet = false;
                        QualityPanel.SetActive(true);
                    }
                }
                else
                {
                    Time.timeScale = 1;
                    QualityPanel.SetActive(false);
                }
                SpacialPurchaseCheck();
                GoodsPanel.SetActive(true);
                PlayPanel.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                MinMapObj.SetActive(true);
                break;

            case 20:
                // Timeout: time stops during a mission; with no mission it runs.
                if (MissionActive)
                {
                    Time.timeScale = 0;
                    QualityPanel.SetActive(true);
                }
                else
                {
                    Time.timeScale = 1;
                    QualityPanel.SetActive(false);
                }
                SpacialPurchaseCheck();
                TimeOutPanel.SetActive(true);
                PlayPanel.SetActive(true);
                MinMapObj.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;

            case 21:
                if (MissionActive)
                {
                    QualityPanel.SetActive(true);
                }
                else
                {
                    QualityPanel.SetActive(false);
                }

                PlayPanel.SetActive(true);
                MinMapObj.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;

            case 22:
                Time.timeScale = 1;
                // Refills half the tank: with a maximum of 100 and a value of 10 the slider goes
                // to 60, and the slider clamps any overflow at its maximum.
                float newFuel = FuelSlider.maxValue / 2;
                FuelSlider.value = FuelSlider.value + newFuel;
                if (MissionActive)
                {
                    QualityPanel.SetActive(true);
                }
                else
                {
                    QualityPanel.SetActive(false);
                }
                PlayPanel.SetActive(true);
                MinMapObj.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;

            case 23:
                Time.timeScale = 1;
                // The new timer is a quarter of the mission's timer: 8 gives 2 minutes.
                float newTimer = (NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._timers);
                newTimer /= 4;//Divide By Levels 
                TImerScript.instance.minutes = newTimer;
                if (MissionActive)
                {
                    QualityPanel.SetActive(true);
                }
                else
                {
                    QualityPanel.SetActive(false);
                }
                PlayPanel.SetActive(true);
                TimerPanel.SetActive(true);
                MinMapObj.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;

            case 24://CityMapPanel
                // Custom mode opens the custom city map, career the career map.
                if (IsCustomMode)
                {
                    CityMapPanel.SetActive(true);
                }
                else
                {
                    CityMapPanelCareer.SetActive(true);
                }
                break;
            case 25:
                break;
            case 26:
                LoadingScreen.SetActive(true);
                break;
            case 27:
                Time.timeScale = 0;
                FuelGameOverPanel.SetActive(true);
                break;
        }
    }

    public void GetFuel()
    {
        // During a mission each call adds the frame's seconds to the fuel slider, about 1 per
        // second of play, clamped at its maximum.
        if (MissionActive)
        {
            if (FuelSlider.value <= FuelSlider.maxValue)
            {
                FuelSlider.value += Time.deltaTime;
            }
            else
            {
                FuelSlider.value = FuelSlider.maxValue;
            }
        }
    }

    void GetDistance()
    {
        if (MissionActive)
        {
            // The straight-line distance from the vehicle to the drop point is truncated to whole
            // units, then shown: 1012.7 units gives 1012 / 250 ≈ 4 km, and 200 units gives 200 / 4
            // = 50 m.
            Transform Car = playerIns.transform;
            Transform RoadPoint = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._dropPoint;
            float DropDistance = Vector3.Distance(Car.position, RoadPoint.position);
            NewDistace = DropDistance;

            if (DropDistance >= 250)
            {
                NewDistace = (int)DropDistance / 250f;
                DistanceText.text = Mathf.Round(NewDistace) + " km";
            }
            else
            {
                NewDistace = (int)DropDistance / 4f;
                DistanceText.text = Mathf.Round(NewDistace) + " m";
            }
            // Above 60 km/h on a mission, safe-completion item 0 is marked through
            // LevelClassUsable.
            if (speed > 60)
            {
                LevelClassUsable.instance.CompleteSafe(0);
            }
        }
        // The speed text updates every call, mission or not.
        SpeedText.text = Mathf.Round(speed) + " km/h";
    }

    void CheckMissionStatus()
    {
        // Fine, distance and fuel run only during a mission; distance alone runs outside one.
        if (MissionActive)
        {
            if (UseSpeedFine)
            {
                GetSpeedFine();
            }
            GetDistance();
            GetFuel();
        }
        else
        {
            GetDistance();
        }
        // The speed achievement is reported on every frame at 100 km/h or more while signed in.
        if (speed >= 100)
        {
            instance.GoogleAchivementCall(20);
        }
    }

    public void GetDamageFine()
    {
        // Lost health × 10, capped at 1000: maximum 140 with value 90 gives 500; with value 0 it
        // gives 1400, capped to 1000.
        float DamageTaken = 0;
        DamageTaken = GoodsDamageSlider.maxValue - GoodsDamageSlider.value;
        DamageTaken *= 10;
        if (DamageTaken < 1000)
        {
            GoodsDamage = DamageTaken;
        }
        else
        {
            GoodsDamage = 1000;
        }
    }

    /// <summary>
    /// Latches marking that the current overspeed was already charged; they clear only when speed
    /// drops to 100 or below.
    /// </summary>
    bool SpeedLimitFifty, SpeedLimitEighty;
    void GetSpeedFine()
    {
        // Over 100 up to 110 km/h charges 100, above 110 charges 500. Each overspeed is charged
        // once, since a visible fine panel or a set latch blocks another charge.
        if (MissionActive)
        {
            if (speed > 100 && speed <= 110)
            {
                if (!FinePanel.activeInHierarchy)
                {
                    if (!SpeedLimitFifty && !SpeedLimitEighty)
                    {
                        CurruntFine = 100;
                        // With less Gold than the fine, all of it is taken: Gold 60 against a fine
                        // of 100 adds 60 to SpeedFines and leaves 0. The new Gold is saved under
                        // the "MyMoney" key.
                        if (Gold >= CurruntFine)
                        {
                            Gold = Gold - int.Parse(CurruntFine.ToString("f0"));
                            SpeedFines += int.Parse(CurruntFine.ToString("f0"));
                        }
                        else
                        {
                            SpeedFines += Gold;
                            Gold = 0;
                        }
                        PlayerPrefs.SetInt("MyMoney", Gold);
                    }
                    SpeedLimitFifty = true;
                    SpeedLimitEighty = false;
                    FinePanel.SetActive(true);
                    SpeedFineText.text = "Regular speed limit = " + InCityLimit + " KMPH\nTotal Fine = " + CurruntFine + " €";
                }
            }
            else if (speed > 110)
            {
                if (!FinePanel.activeInHierarchy)
                {
                    if (!SpeedLimitEighty && !SpeedLimitFifty)
                    {
                        CurruntFine = 500;
                        if (Gold >= CurruntFine)
                        {
                            Gold = Gold - int.Parse(CurruntFine.ToString("f0"));
                            SpeedFines += int.Parse(CurruntFine.ToString("f0"));
                        }
                        else
                        {
                            SpeedFines += Gold;
                            Gold = 0;
                        }
                        PlayerPrefs.SetInt("MyMoney", Gold);
                    }
                    SpeedLimitFifty = false;
                    SpeedLimitEighty = true;
                    FinePanel.SetActive(true);
                    SpeedFineText.text = "Regular speed limit = " + OutCityLimit + " KMPH\nTotal Fine = " + CurruntFine + " €";
                }
            }
            else
            {
                // At 100 km/h or below both latches clear and the fine panel hides.
                SpeedLimitFifty = false;
                SpeedLimitEighty = false;
                FinePanel.SetActive(false);
                SpeedFineText.text = "No Mission Active Now";
            }
        }
        if (speed >= 100)
        {
            instance.GoogleAchivementCall(20);
        }
    }

    public void GetGoodsInfo()
    {
        // Flips the goods info panel on each call, then refreshes the mission texts.
        if (!GoodsInfoPanel.activeInHierarchy)
        {
            GoodsInfoPanel.SetActive(true);
        }
        else
        {
            GoodsInfoPanel.SetActive(false);
        }
        GetMissionInfo();
    }

    public void GetMissionInfo()
    {
        // During a mission the pause detail shows, except in free mode, and every info text is
        // rebuilt from the current mission; with no mission both panels hide.
        if (MissionActive)
        {
            if (!IsFreeMode)
            {
                PauseDetailPanel.SetActive(true);
            }

            if (MissionActive)
            {
                Company = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].CouriorCompany;
                PassengerInfo = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].PassangerNumber;
                Destination = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].CouriorCity;
                // Custom mode takes its cash from the custom cash table at the stored
                // "CustomCashNumber"; career uses the mission's cash points.
                if (instance.IsCustomMode)
                {
                    UIAnimation.instance.randomNum = PlayerPrefs.GetInt("CustomCashNumber");
                    Cash = LevelClassUsable.instance.JobCustomModeCash[0].item[UIAnimation.instance.randomNum].ToString();
                }
                else
                {
                    Cash = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._cashPoints.ToString();
                }
                Distance = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].ShowDistance;
                DesTime = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].ShowTime;
                cityInfo = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex].CityName;
                JobDetail = "Distance = " + Distance + "\nTime = " + DesTime + "\n" + PassengerInfo;
                GoodsInfoText.text = JobDetail;
                GoodsTitleText.text = cityInfo + "-" + Destination;
                GoodsTitleText.text = GoodsTitleText.text.ToUpper();
                GoodsInfoTimeText.text = DesTime;
                GoodsInfoDistanceText.text = Distance;
                GoodsInfoPassangerText.text = PassengerInfo;
                JobTitleString = cityInfo + " TO " + Destination;
                JobTitleText.text = JobTitleString.ToUpper();
                JobDistanceText.text = Distance;
                JobCashText.text = Cash;
            }
        }
        else
        {
            GoodsInfoPanel.SetActive(false);
            PauseDetailPanel.SetActive(false);
        }
    }

    //New Lights and Indicator
    public void HeadLightON()
    {
        // Flips the controller's headlights and mirrors their state on the icon.
        PlayerController.headLightsOn = !PlayerController.headLightsOn;
        if (PlayerController.headLightsOn)
        {
            HeadLight_On_UI.GetComponent<Image>().enabled = true;
        }
        else
        {
            HeadLight_On_UI.GetComponent<Image>().enabled = false;
        }
    }

    public void TurnLeft()
    {
        // Flips the left signal and clears the others, then starts a new blink loop. Each loop
        // finishes its one-second cycle before checking its flag.
        turnLeftOn = !turnLeftOn;
        turnRightOn = false;
        turnBothOn = false;
        StartCoroutine(IndecatorOn());
    }

    public void TurnRight()
    {
        turnRightOn = !turnRightOn;
        turnLeftOn = false;
        turnBothOn = false;
        StartCoroutine(IndecatorOn());
    }

    public void TurnBothOn()
    {
        // Hazards turn on all three flags, or clear them all.
        if (!turnBothOn)
        {
            turnBothOn = true;
            turnLeftOn = true;
            turnRightOn = true;
        }
        else
        {
            turnBothOn = false;
            turnLeftOn = false;
            turnRightOn = false;
        }
        StartCoroutine(IndecatorOn());
    }

    IEnumerator IndecatorOn()
    {
        // The pattern is chosen once at the start: both sides, left or right. Each cycle is 0.5 s
        // on and 0.5 s off, using materials when UseMeshLight is on and light objects otherwise.
        // The hazard loop runs while turnLeftOn stays true.
        if (turnLeftOn && turnRightOn)
        {
            do
            {
                yield return new WaitForSeconds(0.5f);
                if (UseMeshLight)
                {
                    ChangeLightMat(LightMan.MeshRenderLeft, true);
                    ChangeLightMat(LightMan.MeshRenderRight, true);
                }
                else
                {
                    foreach (var child in LightMan.LightLeft)
                    {
                        child.SetActive(true);
                    }
                    foreach (var child in LightMan.LightRight)
                    {
                        child.SetActive(true);
                    }
                }
                LeftIn.GetComponent<Image>().enabled = true;
                RightIn.GetComponent<Image>().enabled = true;
                yield return new WaitForSeconds(0.5f);
                if (UseMeshLight)
                {
                    ChangeLightMat(LightMan.MeshRenderLeft, false);
                    ChangeLightMat(LightMan.MeshRenderRight, false);
                }
                else
                {
                    foreach (var child in LightMan.LightLeft)
                    {
                        child.SetActive(false);
                    }
                    foreach (var child in LightMan.LightRight)
                    {
                        child.SetActive(false);
                    }
                }
                LeftIn.GetComponent<Image>().enabled = false;
                RightIn.GetComponent<Image>().enabled = false;
            } while (turnLeftOn == true);
        }
        else if (turnLeftOn && !turnRightOn)
        {
            do
            {
                yield return new WaitForSeconds(0.5f);
                if (UseMeshLight)
                {
                    ChangeLightMat(LightMan.MeshRenderLeft, true);
                }
                else
                {
                    foreach (var child in LightMan.LightLeft)
                    {
                        child.SetActive(true);
                    }
                }
                LeftIn.GetComponent<Image>().enabled = true;
                yield return new WaitForSeconds(0.5f);
                if (UseMeshLight)
                {
                    ChangeLightMat(LightMan.MeshRenderLeft, false);
                }
                else
                {
                    foreach (var child in LightMan.LightLeft)
                    {
                        child.SetActive(false);
                    }
                }
                LeftIn.GetComponent<Image>().enabled = false;
            } while (turnLeftOn == true);
        }
        else if (turnRightOn && !turnLeftOn)
        {
            do
            {
                yield return new WaitForSeconds(0.5f);
                if (UseMeshLight)
                {
                    ChangeLightMat(LightMan.MeshRenderRight, true);
                }
                else
                {
                    foreach (var child in LightMan.LightRight)
                    {
                        child.SetActive(true);
                    }
                }
                RightIn.GetComponent<Image>().enabled = true;
                yield return new WaitForSeconds(0.5f);
                if (UseMeshLight)
                {
                    ChangeLightMat(LightMan.MeshRenderRight, false);
                }
                else
                {
                    foreach (var child in LightMan.LightRight)
                    {
                        child.SetActive(false);
                    }
                }
                RightIn.GetComponent<Image>().enabled = false;
            } while (turnRightOn == true);
        }
    }

    public void ChangeLightMat(MeshRenderer mesh, bool active)
    {
        // Swaps the renderer's material between the light manager's on and off materials.
        if (active)
        {
            mesh.material = LightMan.BackLightMatOn;
        }
        else
        {
            mesh.material = LightMan.BackLightMatOff;
        }
    }

    public void MiniMapCall()
    {
        // Same anchor switch as MapClick: centred in full screen, saved anchors otherwise.
        if (bl_MiniMap.isFullScreen)
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            MiniMap.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
        }
        else
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = MapMin;
            MiniMap.GetComponent<RectTransform>().anchorMax = MapMax;
        }
    }

    public void PlayerUpdate()
    {
        // In PlayOne the minimap, car camera and first car-change slot are pointed at the current
        // vehicle.
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            bl_MiniMap.instance.m_Target = playerTruck[LevelClassUsable.instance.PlayerNumber.item];
            RCCCarCamera.instance.playerCar = playerIns.transform;
            RCCCarChange.instance.vehicles[0] = PlayerController;
        }
        // Cash achievements are reported when Gold reaches 20000 and 40000; each stops once its
        // callback stores 1.
        if (!PlayerPrefs.HasKey("cash1") || PlayerPrefs.GetInt("cash1") == 0)
        {
            if (Gold >= 20000)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_05", 100f, (bool success) =>
                {
                    PlayerPrefs.SetInt("cash1", 1);
                });
            }
        }
        if (!PlayerPrefs.HasKey("cash2") || PlayerPrefs.GetInt("cash2") == 0)
        {
            if (Gold >= 40000)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_06", 100f, (bool success) =>
                {
                    PlayerPrefs.SetInt("cash2", 1);
                });
            }
        }
    }

    public void PlayerHolt()
    {
        // Kinematic stops physics from moving the vehicle until PlayerHoltGo clears it.
        PlayerRB.isKinematic = true;
    }

    public void PlayerHoltGo()
    {
        PlayerRB.isKinematic = false;
    }

    public void HandBreackButton()
    {
        // The icon's enabled state is the brake flag: on freezes the rigidbody's position, off
        // clears every constraint.
        if (!HandBrake_UI.GetComponent<Image>().enabled)
        {
            HandBrake_UI.GetComponent<Image>().enabled = true;
            PlayerRB.constraints = RigidbodyConstraints.FreezePosition;
        }
        else
        {
            HandBrake_UI.GetComponent<Image>().enabled = false;
            PlayerRB.constraints = RigidbodyConstraints.None;
        }
    }
    public void TrailerLoad()
    {
        // Refreshes the references, freezes the vehicle, copies playerIns's pose onto the current
        // vehicle, then frees it 0.5 s later through Invoke, which runs on scaled time.
        GameObject PlayerObject = playerIns;
        PlayerUpdate();
        PlayerHolt();
        playerTruck[CurrentTruck].transform.position = PlayerObject.transform.position;
        playerTruck[CurrentTruck].transform.rotation = PlayerObject.transform.rotation;
        if (TutorialOn == 1)
        {
            TutorialSetting(4);
        }
        Invoke("HoltGo", 0.5f);
    }

    void HoltGo()
    {
        PlayerHoltGo();
    }

    public void TrailerUnload()
    {
        GameObject PlayerObject = playerIns;
        PlayerUpdate();
        // Copies the pose like TrailerLoad, without freezing, and hides the city trailer when not
        // using the coach bus.
        playerTruck[CurrentTruck].transform.position = PlayerObject.transform.position;
        playerTruck[CurrentTruck].transform.rotation = PlayerObject.transform.rotation;
        if (!CoachBusActive)
        {
            PlayerTrailer[NewGameManager.instance._currentCityNo].SetActive(false);
        }
    }

    public void TrailerNext()
    {
        if (!CoachBusActive)
        {
            // Wraps past the end: at the last index the value becomes -1 and the call repeats,
            // giving 0. For example, with 3 trailers index 2 goes to 0.
            if (CurrentTrailer < TrailerM.PlayerLoader.Length - 1)
            {
                CurrentTrailer++;
                TrailerM.GetTrailer(CurrentTrailer);
            }
            else
            {
                CurrentTrailer = -1;
                TrailerNext();
            }
        }
    }

    public void TrailerPre()
    {
        if (!CoachBusActive)
        {
            // Wraps below 0: the value becomes the length and the call repeats, giving length - 1.
            // For example, with 3 trailers index 0 goes to 2.
            if (CurrentTrailer > 0)
            {
                CurrentTrailer--;
                TrailerM.GetTrailer(CurrentTrailer);
            }
            else
            {
                CurrentTrailer = TrailerM.PlayerLoader.Length;
                TrailerPre();
            }
        }
    }

    public void TrailerSet(int trailerIndex)
    {
        // The index is stored even with the coach bus; only trailer mode shows the trailer.
        CurrentTrailer = trailerIndex;
        if (!CoachBusActive)
        {
            TrailerM.TrailerOn();
            TrailerM.GetTrailer(CurrentTrailer);
        }
    }

    public void TruckNext()
    {
        // Moves to the next vehicle and disables Next at the last one; at the end it only fixes
        // the button states. The garage camera moves forward along its path.
        NextVehicle.interactable = true;
        PrevVehicle.interactable = true;
        if (CurrentTruck < playerTruck.Length - 1)
        {
            CurrentTruck++;
            CurrentSelectTruck();
            CheckTruckPrice();
            if (CurrentTruck >= playerTruck.Length - 1)
            {
                NextVehicle.interactable = false;
                PrevVehicle.interactable = true;
            }
            AnimateGarageCamera.PathDirection(CurrentTruck, true);
        }
        else
        {
            NextVehicle.interactable = false;
            PrevVehicle.interactable = true;
        }
    }

    public void TruckPrev()
    {
        // The mirror of TruckNext: Prev is disabled at index 0 and the camera path runs backward.
        NextVehicle.interactable = true;
        PrevVehicle.interactable = true;
        if (CurrentTruck > 0)
        {
            CurrentTruck--;
            CurrentSelectTruck();
            CheckTruckPrice();
            if (CurrentTruck <= 0)
            {
                NextVehicle.interactable = true;
                PrevVehicle.interactable = false;
            }
            AnimateGarageCamera.PathDirection(CurrentTruck, false);
        }
        else
        {
            NextVehicle.interactable = true;
            PrevVehicle.interactable = false;
        }
    }

    public void CurrentSelectTruck()
    {
        // Hides every vehicle, writes the index into LevelClassUsable.PlayerNumber without saving
        // it, and shows only the chosen one. In Home the vehicle info is refreshed.
        foreach (var child in playerTruck)
        {
            child.SetActive(false);
        }
        LevelClassUsable.instance.PlayerNumber.item = CurrentTruck;
        playerTruck[CurrentTruck].SetActive(true);
        if (SceneManager.GetActiveScene().name == "Home")
        {
            VehicleUpdates.instance.GetInfo();
        }
    }

    public void TruckPanelC()
    {
        // Visible panel: the gameplay layout replaces it. Hidden: it opens, and outside Home the
        // player is also respawned.
        if (TruckPanel.activeInHierarchy)
        {
            PanelSettings(1);
        }
        else
        {
            TruckPanel.SetActive(true);
            if (SceneManager.GetActiveScene().name != "Home")
            {
                SpawnOnStart();
            }
        }
    }
    public void TruckPanelDone()
    {
        // Shows the driving panels and points the cameras and minimap at the player again.
        PlayPanel.SetActive(true);
        MiniMap.SetActive(true);
        MiniButton.SetActive(true);
        PlayerUpdate();
    }

    /// <summary>
    /// done == 0 shows only the pick point for pointIndex. Any other value shows all pick points.
    /// </summary>
    public void PickPointActive(int pointIndex, int done)
    {
        if (done == 0)
        {
            foreach (var child in PickPoints)
            {
                // Every point and its minimap marker is hidden first, so only one stays visible
                // after this branch. The marker is found while its point is still active.
                child.GetComponentInChildren<bl_MiniMapItem>().HideItem();
                child.SetActive(false);
            }
            // Indexes 4 to 7 fold onto 0 to 3, so 6 shows point 2. Other values pass unchanged and
            // must be valid indexes.
            if (pointIndex == 0 || pointIndex == 4)
            {
                pointIndex = 0;
            }
            else if (pointIndex == 1 || pointIndex == 5)
            {
                pointIndex = 1;
            }
            else if (pointIndex == 2 || pointIndex == 6)
            {
                pointIndex = 2;
            }
            else if (pointIndex == 3 || pointIndex == 7)
            {
                pointIndex = 3;
            }
            PickPoints[pointIndex].SetActive(true);
            PickPoints[pointIndex].GetComponentInChildren<bl_MiniMapItem>().ShowItem();
        }
        else
        {
            foreach (var child in PickPoints)
            {
                child.SetActive(true);
                child.GetComponentInChildren<bl_MiniMapItem>().ShowItem();
            }
        }
    }

    public void SpawnOnStart()
    {
        // playerIns is repointed to the current vehicle only if it is already set; the spawn below
        // still uses it.
        if (playerIns)
        {
            playerIns = playerTruck[CurrentTruck];
        }
        else
        {
            if (debugOn)
            {
                Debug.Log("Not Able to Spawn, PlayerIns is empty");
            }
        }
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            // Custom mode uses the custom spawn points, and both sets are indexed by the selected
            // map.
            if (IsCustomMode)
            {
                playerIns.transform.position = CustomSpawnPoints[MapSelection.instance.MapSelected].transform.position;
                playerIns.transform.rotation = CustomSpawnPoints[MapSelection.instance.MapSelected].transform.rotation;
            }
            else
            {
                playerIns.transform.position = SpawnPoints[MapSelection.instance.MapSelected].transform.position;
                playerIns.transform.rotation = SpawnPoints[MapSelection.instance.MapSelected].transform.rotation;
            }

            // Freezes the vehicle, unpauses, opens the driving layout and frees it one second
            // later; time is set to 1 first so the Invoke runs.
            PlayerHolt();
            Time.timeScale = 1;
            PanelSettings(1);
            Invoke("PlayerHoltGo", 1);
        }
        else
        {
            playerIns.transform.position = SpawnPoints[MapSelection.instance.MapSelected].transform.position;
            playerIns.transform.rotation = SpawnPoints[MapSelection.instance.MapSelected].transform.rotation;
        }
    }

    public void PickPointsActive()
    {
        // Activates every pick point without touching the minimap markers.
        foreach (var child in PickPoints)
        {
            child.SetActive(true);
        }
    }

    public void HornPlay()
    {
        playerIns.GetComponent<SoundManager>().PlayHorn();
    }

    public void CheckCamView()
    {
        // Runs every frame from GameUpdate. View 6 hides the meters and the driver; other views
        // restore them only while unpaused with the play panel up.
        if (CameraCount == 6)
        {
            Meter1.SetActive(false);
            Meter2.SetActive(false);
            Meter3.SetActive(false);
            Meter4.SetActive(false);
            Meter5.SetActive(false);
            if (TruckManager.Driver.activeInHierarchy)
            {
                TruckManager.Driver.SetActive(false);
            }
        }
        else
        {
            if (!PauseGame)
            {
                if (PlayPanel.activeInHierarchy)
                {
                    MiniMap.SetActive(true);
                    MiniButton.SetActive(true);
                    Meter1.SetActive(true);
                    Meter2.SetActive(true);
                    Meter3.SetActive(true);
                    Meter4.SetActive(true);
                    Meter5.SetActive(true);
                    if (!TruckManager.Driver.activeInHierarchy)
                    {
                        TruckManager.Driver.SetActive(true);
                    }
                }
            }
        }
    }
    public void StartCameraUI()
    {
        // View 1 opens layout 25, which leaves the panels hidden; other views open the gameplay
        // layout.
        if (CameraCount == 1)
        {
            PanelSettings(25);
        }
        else
        {
            PanelSettings(1);
        }
    }

    public void JobStatus()
    {
        int CityNum = NewGameManager.instance._currentCityNo;
        int trailerIndex = NewGameManager.instance._gmMissionsLevels[CityNum]._missions[NewGameManager.instance._currMissionIndex]._trailerIndex;
        // Rows are filled from the current city's missions in order, one per CourierCompany entry,
        // with the trailer sprite chosen by each mission's trailer index.
        for (int i = 0; i < CourierCompany.Length; i++)
        {
            TrailerImage[i].sprite = TrailerSprite[NewGameManager.instance._gmMissionsLevels[CityNum]._missions[i]._trailerIndex];
        }
        for (int i = 0; i < CourierCompany.Length; i++)
        {
            CourierCompany[i].text = NewGameManager.instance._gmMissionsLevels[CityNum]._missions[i].CouriorCity;
            CourierName[i].text = NewGameManager.instance._gmMissionsLevels[CityNum]._missions[i].CityName;
            CourierType[i].text = NewGameManager.instance._gmMissionsLevels[CityNum]._missions[i].CouriorType;
            TypeName[i].text = NewGameManager.instance._gmMissionsLevels[CityNum]._missions[i].CouriorCity;
            CourierDest[i].text = NewGameManager.instance._gmMissionsLevels[CityNum]._missions[i].ShowDistance;
            CourierTime[i].text = NewGameManager.instance._gmMissionsLevels[CityNum]._missions[i].ShowTime;
            CostText[i].text = "€" + NewGameManager.instance._gmMissionsLevels[CityNum]._missions[i]._cashPoints.ToString();
        }
        // The station title uses the current city's entry in CurCityName.
        CityName = CurCityName[NewGameManager.instance._currentCityNo];
        CityNameText.text = "BUS STATION - " + CityName;
    }

    public void SpacialPurchaseCheck()
    {
        // Each scene shows its unlock or offer buttons until the matching flag is 1. Missing flags
        // are created as 0, with the buttons shown.
        if (SceneManager.GetActiveScene().name == "garage")
        {
            if (PlayerPrefs.HasKey("AdRemove"))
            {
                if (PlayerPrefs.GetInt("AdRemove") == 1)
                {
                    SpacialOfferButton.SetActive(false);
                }
                else
                {
                    SpacialOfferButton.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetInt("AdRemove", 0);
                SpacialOfferButton.SetActive(true);
            }
        }
        if (SceneManager.GetActiveScene().name == "Home")
        {
            if (PlayerPrefs.HasKey("UnlockAllTruck"))
            {
                if (PlayerPrefs.GetInt("UnlockAllTruck") == 1)
                {
                    unclockTrucksButton.SetActive(false);
                }
                else
                {
                    unclockTrucksButton.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetInt("UnlockAllTruck", 0);
                unclockTrucksButton.SetActive(true);
            }
        }
        // In PlayOne both the jobs and the vehicles flags are checked.
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            if (PlayerPrefs.HasKey("unlockAllJobs"))
            {
                if (PlayerPrefs.GetInt("unlockAllJobs") == 1)
                {
                    unclockJobsButton.SetActive(false);
                    unclockJobsButton2.interactable = false;
                }
                else
                {
                    unclockJobsButton.SetActive(true);
                    unclockJobsButton2.interactable = true;
                }
            }
            else
            {
                PlayerPrefs.SetInt("unlockAllJobs", 0);
                unclockJobsButton.SetActive(true);
                unclockJobsButton2.enabled = true;
            }
            if (PlayerPrefs.HasKey("UnlockAllTruck"))
            {
                if (PlayerPrefs.GetInt("UnlockAllTruck") == 1)
                {
                    unclockTrucksButton1.interactable = false;
                    unclockTrucksButton2.interactable = false;
                    unclockTrucksButton3.interactable = false;
                }
                else
                {
                    unclockTrucksButton1.interactable = true;
                    unclockTrucksButton2.interactable = true;
                    unclockTrucksButton3.interactable = true;
                }
            }
            else
            {
                PlayerPrefs.SetInt("UnlockAllTruck", 0);
                unclockTrucksButton1.enabled = true;
                unclockTrucksButton2.enabled = true;
                unclockTrucksButton3.enabled = true;
            }
        }
    }

    public void spacialOfferCall()
    {
        // Flips the offer panel's visibility on each call.
        if (SpacialOfferPanel.activeInHierarchy)
        {
            SpacialOfferPanel.SetActive(false);
        }
        else
        {
            SpacialOfferPanel.SetActive(true);
        }
    }

    public void GetJobDetail()
    {
        // Asks each mission button to refresh its lock state.
        foreach (MissionButtonScript child in getAllMissionScript)
        {
            child.LockUnlockMission();
        }
    }

    public void UnclockAllJobs()
    {
        GetJobDetail();
        // Both route achievements are reported while their flags are missing or 0, without a
        // sign-in check; each callback stores 1.
        if (!PlayerPrefs.HasKey("route5") || PlayerPrefs.GetInt("route5") == 0)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_03", 100f, (bool success) =>
            {
                PlayerPrefs.SetInt("route5", 1);
            });
        }
        if (!PlayerPrefs.HasKey("routeall") || PlayerPrefs.GetInt("routeall") == 0)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_07", 100f, (bool success) =>
            {
                PlayerPrefs.SetInt("routeall", 1);
            });
        }
    }

    public void PromptToStore()
    {
        // Closes the no-coin prompt and opens the store.
        UIAnimation.instance.NoCoinPromptGarage(false);
        UIAnimation.instance.GarageToStore();
    }

    public void SuccessPromtCall()
    {
        // Flips the purchase prompt; in PlayOne the unlock buttons are rechecked after a purchase.
        if (IAPSuccesPrompt.activeInHierarchy)
        {
            IAPSuccesPrompt.SetActive(false);
        }
        else
        {
            IAPSuccesPrompt.SetActive(true);
        }
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            SpacialPurchaseCheck();
        }
    }

    public void SpacialOfferSuccessCall(bool Active)
    {
        SpacialOfferSuccess.SetActive(Active);
    }

    public void NoCoinsPromtCall(bool Active)
    {
        UIAnimation.instance.NoCoinPromptGarage(Active);
    }

    public void IAPSuccessCall(bool Active)
    {
        IAPSuccesPrompt.SetActive(Active);
    }
    public void IAPOtherSuccessCall(bool Active)
    {
        IAPOtherSuccesPrompt.SetActive(Active);
    }
    public void IAPJobSuccessCall(bool Active)
    {
        IAPJobSuccesPrompt.SetActive(Active);
    }
    public void IAPVehicleSuccessCall(bool Active)
    {
        // Also plays the vehicle unlock prompt animation with the same state.
        IAPVehicleSuccesPrompt.SetActive(Active);
        UIAnimation.instance.BusUnlockPopPrompt(Active);
    }

    public void MissionSelectActive(bool active)
    {
        // Does nothing while the coach bus is off.
        if (CoachBusActive)
        {
            if (active)
            {
                foreach (var child in MissionTrigger)
                {
                    child.SetActive(true);
                }
            }
            else
            {
                foreach (var child in MissionTrigger)
                {
                    child.SetActive(false);
                }
            }
        }
    }

    public void resetInput()
    {
        // Clears the pressed state of every touch driving button in PlayOne, so none stays held
        // across a panel change. The boost button is optional.
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            UIButtons.gasButton.GetComponent<RCCUIController>().pressing = false;
            UIButtons.brakeButton.GetComponent<RCCUIController>().pressing = false;
            UIButtons.handbrakeButton.GetComponent<RCCUIController>().pressing = false;
            UIButtons.rightButton.GetComponent<RCCUIController>().pressing = false;
            UIButtons.leftButton.GetComponent<RCCUIController>().pressing = false;
            if (UIButtons.boostButton)
            {
                UIButtons.boostButton.GetComponent<RCCUIController>().pressing = false;
            }
        }
    }

    public void ActiveRoute(int city, int mission, bool active)
    {
        // The city index also chooses the pick point shown, folded from 4 to 7 onto 0 to 3.
        City[city].City[mission].SetActive(active);
        PickPointActive(city, 0);
        MissionNum = mission;
    }

    public void GameOverMode(int gameOverType)
    {
        // Free mode skips the ad offers: it closes the failure panels and ends the ride as
        // complete. Career goes to GameOver.
        if (IsFreeMode)
        {
            GoodsPanel.SetActive(false);
            TimeAdPanel.SetActive(false);
            FuelSystem.instance.EmptyFuelPrompt(false);
            UIAnimation.instance.MissionComplete();
        }
        else
        {
            GameOver(gameOverType);
        }
    }

    /// <summary>
    /// gameOverType 1 is goods destroyed, 2 is time out, 3 is fuel empty. Other values do nothing.
    /// </summary>
    public void GameOver(int gameOverType)
    {
        // The first failure of each kind pauses, freezes the vehicle and offers its ad panel. In
        // career it sets the counter to 1, so the next failure opens the final panel. In free mode
        // the counter stays 0 and each call offers the ad again.
        if (debugOn)
        {
            Debug.Log("Game Over = " + gameOverType);
        }
        // Goods destroyed: the second failure opens layout 19.
        if (gameOverType == 1)
        {
            if (GoodPanel.item == 0)
            {
                HidePlayPanel(false);
                Time.timeScale = 0;
                if (!instance.IsFreeMode)
                {
                    GoodPanel.item = 1;
                }

                HealthAdPanel.SetActive(true);
                UIAnimation.instance.HealthAdPanelAnimate(true);
                GoodsPanel.SetActive(false);
            }
            else if (GoodPanel.item == 1)
            {
                GoodPanel.item = 0;
                HealthAdPanel.SetActive(false);
                if (instance.IsFreeMode)
                {
                    UIAnimation.instance.MissionComplete();
                }
                else
                {
                    PanelSettings(19);
                }
            }
        }
        else if (gameOverType == 2)
        {
            if (TimePanel.item == 0)
            {
                HidePlayPanel(false);
                Time.timeScale = 0;
                if (!instance.IsFreeMode)
                {
                    TimePanel.item = 1;
                }

                TimeAdPanel.SetActive(true);
                UIAnimation.instance.TimeAdPanelAnimate(true);
            }
            else if (TimePanel.item == 1)
            {
                TimePanel.item = 0;
                TimeAdPanel.SetActive(false);
                if (instance.IsFreeMode)
                {
                    UIAnimation.instance.MissionComplete();
                }
                else
                {
                    PanelSettings(20);
                }

            }
        }
        else if (gameOverType == 3)
        {
            if (FuelPanel.item == 0)
            {
                HidePlayPanel(false);
                Time.timeScale = 0;
                if (!instance.IsFreeMode)
                {
                    FuelPanel.item = 1;
                }

                FuelSystem.instance.EmptyFuelPrompt(true);
                UIAnimation.instance.FuelAdPanelAnimate(true);
            }
            else if (FuelPanel.item == 1)
            {
                FuelPanel.item = 0;
                if (instance.IsFreeMode)
                {
                    UIAnimation.instance.MissionComplete();
                }
                else
                {
                    PanelSettings(27);//General Activate
                }

                FuelSystem.instance.EmptyFuelPrompt(false);
            }
        }
    }

    public void FirstBuyDemo()
    {
        if (debugOn)
        {
            Debug.Log("FirstBuyDemo() called");
        }
        // The demo opens while "FirstVehicleDemo" is missing or 0. The first visit creates it as
        // 0, so only another stored value stops it.
        if (!PlayerPrefs.HasKey("FirstVehicleDemo"))
        {
            if (debugOn)
            {
                Debug.Log("FirstBuyDemo() called in set pref");
            }
            BuyVehicleDemoPanel.SetActive(true);
            BuyVehicleDemoBottomPanel.SetActive(false);
            PlayerPrefs.SetInt("FirstVehicleDemo", 0);
            UIAnimation.instance.BuyDemoMathod();
        }
        else if (PlayerPrefs.GetInt("FirstVehicleDemo") == 0)
        {
            BuyVehicleDemoPanel.SetActive(true);
            BuyVehicleDemoBottomPanel.SetActive(false);
            UIAnimation.instance.BuyDemoMathod();
        }
    }

    void CalclulateDistance()
    {
        // Only frames moving forward faster than 1 unit per second, and not reversing, add the
        // distance from LastPosition. LastPosition still moves every frame, so the other frames
        // are dropped, not carried over.
        if (UseDistanceCalc)
        {
            if (!PlayerController.reversing)
            {
                if (playerIns.transform.InverseTransformDirection(PlayerRB.velocity).z > 1f)
                {
                    distanceTravelled += Vector3.Distance(playerIns.transform.position, LastPosition.transform.position);
                }
            }
            if (IsFreeMode)
            {
                // Shown with one decimal: 1250 units with a divisor of 500 gives "2.5".
                TotalTravel = (distanceTravelled / MeterDivision).ToString("f1");
            }
            else
            {
                TotalTravel = (distanceTravelled / MeterDivision).ToString("f1");
            }
            if (TravelledText)
            {
                TravelledText.text = TotalTravel + " km/h";
            }
            if (IsFreeMode)
            {
                if (FreeTravelledText)
                {
                    FreeTravelledText.text = TotalTravel + " km/h";
                }
            }
            LastPosition.transform.position = playerIns.transform.position;
        }
    }
    /// <summary>
    /// Latch for one ride; only a new PlayManager, loaded with the scene, starts it as false.
    /// </summary>
    bool RideSaved;
    /// <summary>
    /// In free mode this adds to the lifetime distance and pays the ride reward, once per ride. In
    /// career it only saves distance.
    /// </summary>
    public void SaveTravelDistance()
    {
        if (IsFreeMode)
        {
            // A ride is saved and paid once. After that distanceTravelled holds its coins, which a
            // later save (HomeCall after the ride's end) must not count again.
            if (RideSaved)
            {
                return;
            }
            RideSaved = true;
            // The ride's raw distance is added to the lifetime total and saved before being turned
            // into coins.
            FreeDistanceTravelled = FreeDistanceTravelled + distanceTravelled;
            PlayerPrefs.SetFloat("FreemodeTotalDistance", FreeDistanceTravelled);
            PlayerPrefs.SetString("FreemodeTotalTravel", TotalTravel);
            // Distance becomes coins in place: 1250 / 500 × 10 = 25. The "f0" format rounds, so
            // 24.6 pays 25.
            distanceTravelled = (distanceTravelled / MeterDivision) * DistaceRewardMultiple;
            int money = 0;
            distanceTravelled = Mathf.Abs(distanceTravelled);
            money = int.Parse(distanceTravelled.ToString("f0"));
            if (UIAnimation.instance.RideCoinsText)
            {
                UIAnimation.instance.RideCoinsText.text = "€ " + money.ToString() + " Coins";
            }

            Debug.Log("save" + money);
            LevelClassUsable.instance.GameMoney = money + LevelClassUsable.instance.GameMoney;
            LevelClassUsable.instance.SaveData();
        }
        else
        {
            // Career saves the formatted and raw distance for HideFreeModeObjects to load next
            // time.
            PlayerPrefs.SetString("TotalTravel", TotalTravel);
            PlayerPrefs.SetFloat("distanceTravelled", distanceTravelled);
            Debug.Log("save" + distanceTravelled);
        }
    }
    public void FreeModeCompleteClaim()
    {
        // Expects SaveTravelDistance to have run first, since only then does distanceTravelled
        // hold the ride's coins. With the coins text present the amount is doubled: 25 pays 50
        // more on top of the 25 already paid. The button is then disabled.
        int money = 0;
        distanceTravelled = Mathf.Abs(distanceTravelled);
        money = int.Parse(distanceTravelled.ToString("f0"));
        if (UIAnimation.instance.RideCoinsText)
        {
            money = money * 2;
            UIAnimation.instance.RideCoinsText.text = "€ " + money.ToString() + " Coins";
        }
        LevelClassUsable.instance.GameMoney = money + LevelClassUsable.instance.GameMoney;
        LevelClassUsable.instance.SaveData();
        DoubleClaimFreeMode.interactable = false;
        if (DoubleClaimPanelFreeMode)
        {
            DoubleClaimPanelFreeMode.SetActive(true);
        }
    }
    public void ActiveFreeMode(int num)
    {
        // Stores the free mode flag that GameStart reads in the next scene.
        PlayerPrefs.SetInt("IsFreeMode", num);
    }
    public void freeModePlayCall()
    {
        if (SceneManager.GetActiveScene().name == "garage")
        {
            PlayManager.instance.ActiveFreeMode(1);
            PlayManager.instance.PanelSettings(26);
            // Random.Range with integers excludes the upper bound, so the city is 0 to 6. The
            // garage loads build index 1, other scenes index 2.
            LevelClassUsable.instance.CityNum = Random.Range(0, 7);
            LevelClassUsable.instance.SaveData();
            PlayManager.instance.SceneTwo();
        }
        else
        {
            PlayManager.instance.ActiveFreeMode(1);
            PlayManager.instance.PanelSettings(26);
            LevelClassUsable.instance.CityNum = Random.Range(0, 7);
            LevelClassUsable.instance.SaveData();
            PlayManager.instance.SceneThree();
        }
    }
    void HideFreeModeObjects()
    {
        // Free mode fills health to MaxHealth, swaps in the free objects, adds the saved lifetime
        // distance, fills 500 fuel and stops fuel use, then spawns gifts when enabled.
        if (IsFreeMode)
        {
            GoodsDamageSlider.maxValue = MaxHealth;
            GoodsDamageSlider.value = MaxHealth;
            foreach (var child in FreeModeObject)
            {
                child.SetActive(false);
            }
            foreach (var child in FreeModeObjectActive)
            {
                child.SetActive(true);
            }
            FreeDistanceTravelled = FreeDistanceTravelled + PlayerPrefs.GetFloat("FreemodeTotalDistance");
            FuelSystem.instance.FillFuel(500);
            if (IsFreeMode)
            {
                FuelSystem.instance.ActiveFuel = false;
            }
            if (IsSpawnGiftInStart)
                GiftSpawner.GetCityMesh();
        }
        else
        {
            // Career fills health, adds the saved ride distance and shows the career objects
            // unless custom mode is on.
            GoodsDamageSlider.maxValue = MaxHealth;
            GoodsDamageSlider.value = MaxHealth;
            distanceTravelled = distanceTravelled + PlayerPrefs.GetFloat("distanceTravelled");
            Debug.Log("load" + distanceTravelled);
            if (!IsCustomMode)
            {
                foreach (var child in FreeModeObject)
                {
                    child.SetActive(true);
                }
            }
            foreach (var child in FreeModeObjectActive)
            {
                child.SetActive(false);
            }
        }
    }
    void LoadSceneCall(int sceneIndex)
    {
        // Remembers the index, then loads with or without the progress coroutine.
        scenenum = sceneIndex;
        if (UseLoadProgress)
        {
            StartCoroutine(asyncSceneCall(sceneIndex));
        }
        else
        {
            asyncOperation = SceneManager.LoadSceneAsync(sceneIndex);
        }
    }
    private IEnumerator asyncSceneCall(int sceneIndex)
    {
        // Waits one frame so the loading screen can draw before loading starts.
        yield return null;

        asyncOperation = SceneManager.LoadSceneAsync(sceneIndex);
        // With activation held back, Unity's progress stops at 0.9. At that point the bar is
        // filled, the text reads 99% and activation is allowed, after which isDone turns true and
        // the loop ends.
        asyncOperation.allowSceneActivation = false;
        while (!asyncOperation.isDone)
        {
            if (debugOn)
            {
                Debug.Log("Progress :" + asyncOperation.progress);
            }
            if (UIAnimation.instance.Progress_Text)
            {
                UIAnimation.instance.Progress_Text.text = (asyncOperation.progress * 100).ToString("f0") + "%";
            }
            UIAnimation.instance.LoadingFill.fillAmount = asyncOperation.progress;
            if (asyncOperation.progress >= 0.9f)
            {
                if (UIAnimation.instance.Progress_Text)
                {
                    UIAnimation.instance.Progress_Text.text = "99%";
                }
                UIAnimation.instance.LoadingFill.fillAmount = 1f;
                asyncOperation.allowSceneActivation = true;
            }
            yield return null;
        }
    }
    public void ActiveCustomMode(int num)
    {
        // Stores the custom mode flag that GameStart reads in the next scene.
        PlayerPrefs.SetInt("IsCustomMode", num);
    }
    void ResetSavedFailedData()
    {
        // Sets the three failure counters to 0 so the next failure of each kind offers its ad
        // again; null references are skipped.
        if (FuelPanel)
        {
            FuelPanel.item = 0;
        }
        if (TimePanel)
        {
            TimePanel.item = 0;
        }
        if (GoodPanel)
        {
            GoodPanel.item = 0;
        }
    }
    public void HidePlayPanel(bool Active)
    {
        // Hides or shows the driving panels and minimap together, freezing the vehicle while they
        // are hidden.
        PlayPanel.SetActive(Active);
        TimerPanel.SetActive(Active);
        FuelSystem.instance.MiniMapPanel.SetActive(Active);
        if (Active)
        {
            PlayerHoltGo();
        }
        else
        {
            PlayerHolt();
        }
    }
    public void ModePanelHomeCall()
    {
        // Goes home after a delay, with HomePanel set to "custom".
        PlayerPrefs.SetString("HomePanel", "custom");
        PlayManager.instance.HomeCallLevelcomp();
    }
    public void GiftSpawnerCall()
    {
    }

    public void GameStopWithOutTime(bool active)
    {
        // Freezes the vehicle and stops fuel use and the timer without touching Time.timeScale;
        // false resumes all three.
        if (active)
        {
            PlayerHolt();
        }
        else
        {
            PlayerHoltGo();
        }
        FuelSystem.instance.ActiveFuel = !active;
        TImerScript.instance.startCounter = !active;

    }

    public void GoogleAchivementsCheckAll()
    {
        // A job category count of exactly 1 reports achievements 0 to 7, exactly 4 reports 8 to
        // 15, so a count of 2 reports neither. Revenue of 10000 or more reports 16.
        if (LevelClassUsable.instance.ForJobAchievement(6) == 1)
        {//squence is important
            GoogleAchivementCall(0);
        }
        if (LevelClassUsable.instance.ForJobAchievement(5) == 1)
        {
            GoogleAchivementCall(1);
        }
        if (LevelClassUsable.instance.ForJobAchievement(0) == 1)
        {
            GoogleAchivementCall(2);
        }
        if (LevelClassUsable.instance.ForJobAchievement(7) == 1)
        {
            GoogleAchivementCall(3);
        }
        if (LevelClassUsable.instance.ForJobAchievement(4) == 1)
        {
            GoogleAchivementCall(4);
        }
        if (LevelClassUsable.instance.ForJobAchievement(2) == 1)
        {
            GoogleAchivementCall(5);
        }
        if (LevelClassUsable.instance.ForJobAchievement(3) == 1)
        {
            GoogleAchivementCall(6);
        }
        if (LevelClassUsable.instance.ForJobAchievement(1) == 1)
        {
            GoogleAchivementCall(7);
        }
        //Four
        if (LevelClassUsable.instance.ForJobAchievement(5) == 4)
        {
            GoogleAchivementCall(8);
        }
        if (LevelClassUsable.instance.ForJobAchievement(0) == 4)
        {
            GoogleAchivementCall(9);
        }
        if (LevelClassUsable.instance.ForJobAchievement(6) == 4)
        {
            GoogleAchivementCall(10);
        }
        if (LevelClassUsable.instance.ForJobAchievement(7) == 4)
        {
            GoogleAchivementCall(11);
        }
        if (LevelClassUsable.instance.ForJobAchievement(4) == 4)
        {
            GoogleAchivementCall(12);
        }
        if (LevelClassUsable.instance.ForJobAchievement(2) == 4)
        {
            GoogleAchivementCall(13);
        }
        if (LevelClassUsable.instance.ForJobAchievement(3) == 4)
        {
            GoogleAchivementCall(14);
        }
        if (LevelClassUsable.instance.ForJobAchievement(1) == 4)
        {
            GoogleAchivementCall(15);
        }
        if (NewDropPoint.instance._totalrvnInst._earnedRewards >= 10000)
        {
            GoogleAchivementCall(16);
        }
    }
    public void GoogleAchivementCall(int achievementIndex)
    {
        // Reports signed-in users only, always at 100 percent; the callback's result is not used.
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(GoogleAchivementId[achievementIndex], 100f, (bool success) =>
            {
            });
        }
    }
}
