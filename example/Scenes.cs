// Host example: the scene builders, registered with the SceneManager stand-in as the game's build
// order has them (0 "garage", 1 "Home", 2 "PlayOne"). This file holds the registration, the part
// every scene with a PlayManager shares, and the placing helpers; one file per scene holds the rest.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>The shared assets; Register makes them new.</summary>
        public static GameData Data { get; private set; }

        // Lengths of placeholder arrays, as the code indexes them ("Type.field").
        static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
        {
            { "PlayManager.PickPoints", 4 }, { "PlayManager.VehicleBuyPanel", 3 }, { "PlayManager.SpawnPoints", GameData.Cities },
            { "PlayManager.CustomSpawnPoints", GameData.Cities }, { "PlayManager.PlayerTrailer", GameData.Cities },
            { "PlayManager.CourierCompany", GameData.MissionsPerCity }, { "PlayManager.CourierName", GameData.MissionsPerCity },
            { "PlayManager.CourierType", GameData.MissionsPerCity }, { "PlayManager.TypeName", GameData.MissionsPerCity },
            { "PlayManager.CourierDest", GameData.MissionsPerCity }, { "PlayManager.CourierTime", GameData.MissionsPerCity },
            { "PlayManager.CostText", GameData.MissionsPerCity }, { "PlayManager.TrailerImage", GameData.MissionsPerCity },
            { "PlayManager.GoldTextElement", 2 }, { "PlayManager.MissionTrigger", 2 },
            { "UIAnimation.GiftImage", 9 }, { "UIAnimation.HomePage", 0 }, { "UIAnimation.CityName", GameData.Cities },
            { "UIAnimation.DesCityName", GameData.Cities },
            { "DailyTaskManager.TaskGameObject", GameData.Tasks }, { "DailyTaskManager.TaskImage", GameData.Tasks },
            { "DailyTaskManager.TaskText", GameData.Tasks }, { "DailyTaskManager.ProgressText", GameData.Tasks },
            { "DailyTaskManager.CompleteText", GameData.Tasks }, { "DailyTaskManager.TaskDoneImage", GameData.Tasks },
            { "DailyTaskManager.TaskDoneObject", GameData.Tasks }, { "DailyTaskManager.CompleteObject", GameData.Tasks },
            { "DailyTaskManager.RewardPanel", 2 }, { "DailyTaskManager.AdButton", 3 },
            { "DailyOffer.DayButton", GameData.LoginDays },
            { "LevelClassUsable.Mission", GameData.MissionsPerCity },
            { "MapSelection.MapPoint", GameData.Cities }, { "MapSelection.MapPointText", GameData.Cities },
            { "MapSelection.MapPointObj1", GameData.Cities }, { "MapSelection.MapPointObj2", GameData.Cities },
            { "MapSelection.PickTrigger", GameData.Cities },
            { "CityManagerClass.City3dText", GameData.Cities },
            { "ColorChangeSystem.UIColorImage", 6 },
            { "TruckConfig.speed", 5 }, { "TruckConfig.pickup", 5 }, { "TruckConfig.handling", 5 },
            { "AnimateSystem.CameraPathObject", GameData.Vehicles }, { "AnimateSystem.CameraPath", GameData.Vehicles },
            { "LoadedSongs.songTxt", 4 }, { "LoadedSongs.BtnTxt", 4 }, { "LoadedSongs.PlayButton", 4 }, { "LoadedSongs.PlaySelectImage", 4 },
            { "TrailerManager.PlayerLoader", 2 }, { "TrailerManager.wheelsActive1", 2 }, { "TrailerManager.wheelsActive2", 2 },
            { "LightManager.LightLeft", 2 }, { "LightManager.LightRight", 2 }
        };

        // Components placed by the scene being built; FillPlaced gives them their placeholders.
        static readonly List<Component> placed = new List<Component>();

        /// <summary>Makes the shared assets anew and registers the three scene builders.</summary>
        public static void Register()
        {
            Data = new GameData();
            prefabs = null;
            Host.RegisterScene(0, "garage", Build(Garage));
            Host.RegisterScene(1, "Home", Build(Home));
            Host.RegisterScene(2, "PlayOne", Build(PlayOne));
        }

        /// <summary>
        /// A fresh start (tests): destroys every object, empties PlayerPrefs, clears the statics the
        /// game keeps between scenes, makes new assets and registers the scenes. Load a scene next.
        /// </summary>
        public static void NewSession()
        {
            Host.Reset();
            PlayerPrefs.DeleteAll();
            StartPromp.startup = false;
            UnityAdsExample.iscontinueads = false;
            bl_MiniMap.isFullScreen = false;
            Commands.Reset();
            Register();
        }

        static System.Action Build(System.Action scene)
        {
            return () =>
            {
                placed.Clear();
                scene();
                placed.Clear();
            };
        }

        // --- The part every scene with a PlayManager has.

        class Core
        {
            public LevelClassUsable Save;
            public NewGameManager Jobs;
            public PlayManager Play;
            public UIAnimation UI;
            public Camera MainCamera;
        }

        /// <summary>
        /// Places the save data, the mission list, PlayManager and UIAnimation, in that order so they
        /// wake and start first, with the main camera, the store, the ad and the cross-promotion.
        /// dropPoints are the scene's mission ends (null outside PlayOne).
        /// </summary>
        static Core PlaceCore(GameObject[] buses, Transform[][] dropPoints)
        {
            Core core = new Core();
            core.Save = Place<LevelClassUsable>("LevelClassUsable");
            core.Save.CityData = new List<LevelClass>(Data.CityJobs);
            core.Save.Citys = new List<LevelClass>(Data.CityJobs);
            core.Save.Vehicle = new List<ItemClass>(Data.BusPrice);
            core.Save.CityNumber = Data.CityNumber;
            core.Save.DesCityNumber = Data.DestinationCity;
            core.Save.MissionRoadNumber = Data.RoadNumber;
            core.Save.PlayerNumber = Data.PlayerNumber;
            core.Save.Money = Data.Money;
            core.Save.JobCustomModeCash = new List<ItemListClass> { Data.CustomCash };

            core.Jobs = Place<NewGameManager>("NewGameManager");
            core.Jobs._gmMissionsLevels = GameData.Missions(dropPoints);

            PlayManager play = Place<PlayManager>("PlayManager");
            core.Play = play;
            play.playerTruck = buses;
            play.PassangerNum = new GameObject[5];
            play.TruckPrice = (int[])GameData.BusPrices.Clone();
            play.TruckName = (string[])GameData.BusNames.Clone();
            play.TruckDollerPrice = (string[])GameData.BusStorePrices.Clone();
            play.VehicleBuyPanelNum = (int[])GameData.BusBuyPanels.Clone();
            play.CurCityName = (string[])GameData.CityNames.Clone();
            play.TrailerSprite = new Sprite[] { Named(new Sprite(), "CoachSprite"), Named(new Sprite(), "ExpressSprite") };
            play.GoogleAchivementId = new string[21];
            for (int i = 0; i < play.GoogleAchivementId.Length; i++)
            {
                play.GoogleAchivementId[i] = "ACHIEVEMENT_ID_" + (i + 11);
            }
            play.FuelPanel = Data.FuelOutStage;
            play.GoodPanel = Data.GoodsDamageStage;
            play.TimePanel = Data.TimeOutStage;
            play.City = new List<CityClass>();
            GameObject map = new GameObject("CityRoutes", typeof(RectTransform));
            for (int c = 0; c < GameData.Cities; c++)
            {
                CityClass city = new CityClass();
                city.City = new GameObject[GameData.MissionsPerCity];
                for (int m = 0; m < GameData.MissionsPerCity; m++)
                {
                    city.City[m] = Placeholders.UI("Route " + c + "-" + m, map.transform);
                    city.City[m].AddComponent<Image>();
                    city.City[m].SetActive(false);
                }
                play.City.Add(city);
            }

            core.UI = Place<UIAnimation>("UIAnimation");
            core.UI.GiftCoin = (int[])GameData.GiftCoins.Clone();

            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            core.MainCamera = camera.AddComponent<Camera>();
            camera.transform.position = new Vector3(0f, 5f, -15f);

            play.IAPClass = Place<Purchaser>("Purchaser");
            play.FBad = Place<InterstitialAdTest>("InterstitialAd");
            Place<Sprite_Saver>("Sprite_Saver");
            return core;
        }

        // --- Placing helpers.

        /// <summary>A new scene object carrying T, filled with placeholders when the scene is done.</summary>
        static T Place<T>(string name) where T : Component
        {
            return Add<T>(new GameObject(name));
        }

        static T Place<T>(string name, Vector3 position) where T : Component
        {
            T component = Place<T>(name);
            component.transform.position = position;
            return component;
        }

        /// <summary>Adds T to go, to be filled with placeholders when the scene is done.</summary>
        static T Add<T>(GameObject go) where T : Component
        {
            T component = go.AddComponent<T>();
            placed.Add(component);
            return component;
        }

        /// <summary>A plain object at a local position under parent.</summary>
        static GameObject Point(string name, Transform parent, Vector3 localPosition)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                go.transform.SetParent(parent);
            }
            go.transform.localPosition = localPosition;
            return go;
        }

        /// <summary>A box collider of the given size, a trigger unless solid.</summary>
        static BoxCollider Box(GameObject go, Vector3 size, bool trigger = true)
        {
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.size = size;
            box.isTrigger = trigger;
            return box;
        }

        /// <summary>A UI object named name carrying T, with an Image beside it unless T draws itself.</summary>
        static T Widget<T>(string name, Transform parent) where T : Component
        {
            GameObject go = Placeholders.UI(name, parent);
            if (!typeof(Graphic).IsAssignableFrom(typeof(T)))
            {
                go.AddComponent<Image>();
            }
            return go.AddComponent<T>();
        }

        /// <summary>A counter: the script and the Text it writes (_thistext), on one object.</summary>
        static T Counter<T>(string name) where T : Component
        {
            GameObject go = Placeholders.UI(name, null);
            Text text = go.AddComponent<Text>();
            T counter = Add<T>(go);
            typeof(T).GetField("_thistext").SetValue(counter, text);
            return counter;
        }

        /// <summary>
        /// The page's own panels, the ones its PanelSettings case shows, each with the tween that
        /// UIAnimation.HomePage plays: settings hide them and bring them back.
        /// </summary>
        static void HomePage(UIAnimation ui, params GameObject[] panels)
        {
            ui.HomePage = System.Array.ConvertAll(panels, panel => panel.AddComponent<DG.Tweening.DOTweenAnimation>());
        }

        static T Named<T>(T asset, string name) where T : Object
        {
            asset.name = name;
            return asset;
        }

        /// <summary>Gives every placed component its placeholders.</summary>
        static void FillPlaced()
        {
            foreach (Component c in placed)
            {
                Placeholders.Fill(c, Lengths);
            }
            placed.Clear();
        }
    }
}
