// Host example: scene 2 "PlayOne", the driving level: eight cities with a spawn point, a pickup
// trigger with passengers, the mission ends and a trailer, the job map, the player buses, fuel and the pump,
// the timer, the drop point and the result counters, gifts, music, the depot door, city blocks,
// traffic, cameras and the minimap.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SolvaRel.SimpleFileBrowser.Scripts;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        static void PlayOne()
        {
            Prefabs prefab = PlayOnePrefabs();

            // The cities: spawn point, pickup trigger, mission ends.
            GameObject[] spawns = new GameObject[GameData.Cities];
            GameObject[] customSpawns = new GameObject[GameData.Cities];
            GameObject[] pickups = new GameObject[GameData.Cities];
            Transform[][] drops = new Transform[GameData.Cities][];
            for (int c = 0; c < GameData.Cities; c++)
            {
                Transform city = Point(GameData.CityNames[c], null, GameData.CityOrigin(c)).transform;
                spawns[c] = Point("Spawn " + c, city, Vector3.zero);
                customSpawns[c] = Point("CustomSpawn " + c, city, Vector3.zero);
                pickups[c] = Pickup(c, city, prefab.Passengers);
                drops[c] = new Transform[GameData.MissionsPerCity];
                for (int m = 0; m < GameData.MissionsPerCity; m++)
                {
                    drops[c][m] = Point("Drop " + c + "-" + m, city, GameData.DropOffset(m)).transform;
                }
            }

            GameObject[] buses = new GameObject[GameData.Vehicles];
            Core core = PlaceCore(buses, drops);
            PlayManager play = core.Play;
            core.Jobs._dropPoint = prefab.DropPoint;
            play.SpawnPoints = spawns;
            play.CustomSpawnPoints = customSpawns;
            play.UseDistanceCalc = true;
            // Speeding fines are on in the level, with a limit of 100 km/h.
            play.UseSpeedFine = true;
            play.InCityLimit = 100f;
            play.PickPoints = new GameObject[4];
            for (int i = 0; i < play.PickPoints.Length; i++)
            {
                play.PickPoints[i] = Point("PickPoint " + i, null, GameData.CityOrigin(i) + new Vector3(0f, 0f, GameData.PickupDistance));
                play.PickPoints[i].AddComponent<bl_MiniMapItem>();
            }

            // Managers, after PlayManager so they start after it.
            FuelSystem fuelSystem = Place<FuelSystem>("FuelSystem");
            TImerScript timer = Place<TImerScript>("Timer");
            timer._uimng = Place<NewUIManager>("NewUIManager");
            Place<CityManagerClass>("CityManager");
            MapSelection map = Place<MapSelection>("MapSelection");
            map.JobSelectionActive = true;
            map.PickTrigger = pickups;
            map.MapPoint = new Image[GameData.MissionsPerCity];
            map.MapPointText = new Text[GameData.MissionsPerCity];
            for (int m = 0; m < GameData.MissionsPerCity; m++)
            {
                map.MapPoint[m] = Widget<Image>("MapPoint" + m, map.transform);
                map.MapPointText[m] = Widget<Text>("MapPointText" + m, map.transform);
            }
            PlaceUpgrades();
            play.getAllMissionScript = new MissionButtonScript[GameData.MissionsPerCity];
            for (int m = 0; m < GameData.MissionsPerCity; m++)
            {
                GameObject button = Placeholders.UI("JobButton" + m, null);
                button.AddComponent<Image>();
                button.AddComponent<Button>();
                play.getAllMissionScript[m] = Add<MissionButtonScript>(button);
                play.getAllMissionScript[m].JobNumber = m;
            }
            Place<NewAcceptButtonScript>("AcceptButton");

            // The result screen.
            NewDropPoint done = Place<NewDropPoint>("NewDropPoint");
            play.TotalRev = Counter<TotalRevenueBonus>("TotalRevenue");
            done._toRb = play.TotalRev;
            done._totalrvnInst = play.TotalRev;
            play.JobBonus = Counter<JobMoneyBonus>("JobMoney");
            play.DistBonus = Counter<DistanceBonus>("DistanceBonus");
            play.TimeBonus = Counter<TotalTImeBonus>("TimeBonus");
            done._damageCharges = Counter<GoodDamageCharges>("GoodsDamageCharges");
            done._trafficCharges = Counter<TrafficViolationCharges>("TrafficCharges");

            // Gifts.
            PointContainer giftPoints = Place<PointContainer>("GiftPoints");
            for (int c = 0; c < GameData.Cities; c++)
            {
                giftPoints.points.Add(Point("GiftPoint " + c, giftPoints.transform, GameData.CityOrigin(c) + new Vector3(15f, 0f, 120f)).transform);
            }
            GetMeshArray spawner = Place<GetMeshArray>("GiftSpawner");
            spawner.SpawnPref = prefab.Gift;
            spawner.CPoints = giftPoints;
            // Berlin's road mesh, up the road (UseRandomSpawn), and its ten defined gift places
            // (UseCurrentCitySpawn).
            spawner.MeshTringelTest = Point("BerlinRoadMesh", null, GameData.CityOrigin(0) + new Vector3(0f, 0f, 100f));
            spawner.MeshFilterCity1 = spawner.MeshTringelTest.AddComponent<MeshFilter>();
            spawner.MeshFilterCity1.mesh.vertices = new[] { new Vector3(15f, 0f, 0f), new Vector3(-15f, 0f, 30f), new Vector3(15f, 0f, 60f) };
            spawner.PosCity1 = Enumerable.Range(0, 10).Select(i => GameData.CityOrigin(0) + new Vector3(i % 2 == 0 ? 15f : -15f, 0f, 140f + 10f * i)).ToArray();
            play.GiftSpawner = spawner;
            Place<PlayerEvent>("PlayerEvent");

            // Music: one player for the song list, the gallery music and the UI buttons.
            AudioSource music = new GameObject("MusicPlayer").AddComponent<AudioSource>();
            music.playOnAwake = false;
            core.UI.MusicAudioSource = music;
            LoadedSongs songs = Place<LoadedSongs>("LoadedSongs");
            songs.songs1 = Data.Songs;
            songs.playersong = music;
            MusicPlaySR gallery = Place<MusicPlaySR>("MusicPlaySR");
            gallery.soundPlayer = music;
            gallery.loadedsongObj = songs;
            DemoCaller browse = Place<DemoCaller>("DemoCaller");
            browse.FileBrowserPrefab = prefab.FileBrowser;
            browse.loadedsongObj = gallery;
            browse.FileExtensions = new string[] { "mp3", "ogg", "wav" };
            Place<CloseBtn>("CloseBtn");
            Place<ResetBtn>("ResetBtn");

            // Cameras, driving controls and the minimap.
            Add<CameraObliqueFrustum>(core.MainCamera.gameObject);
            play.CamManager = new GameObject("RCCCamManager").AddComponent<RCCCamManager>();
            play.CarSelect = new GameObject("RCCCarCamera").AddComponent<RCCCarCamera>();
            play.CarSelect.gameObject.AddComponent<Camera>();
            new GameObject("RCCCameraOrbit").AddComponent<RCCCameraOrbit>();
            new GameObject("RCCCarChange").AddComponent<RCCCarChange>();
            typeof(PlayManager).GetField("UIButtons", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(play, MobileButtons());
            new GameObject("MiniMap").AddComponent<bl_MiniMap>();
            GameObject miniMapCamera = new GameObject("MiniMapCamera");
            miniMapCamera.tag = "miniMapCamera";
            miniMapCamera.AddComponent<Camera>();
            MiniMapManager miniMap = Place<MiniMapManager>("MiniMapManager");
            miniMap._mapCamera = miniMapCamera;
            Place<TargetFrameRate>("TargetFrameRate");
            Place<PhysicsManagerClass>("PhysicsManager");
            Place<UnityAdsExample>("UnityAds");

            // The player buses, parked apart; PlayManager moves the chosen one to the spawn point.
            for (int i = 0; i < buses.Length; i++)
            {
                buses[i] = Bus(i);
            }
            miniMap._mainTruck = buses[0];

            // The fuel pump on Oslo's road, before its pickup. Around Berlin: the depot door beside
            // the road, the blocks that load as the bus drives in; traffic and the pools off the road.
            GameObject pump = Point("FuelPump", null, GameData.CityOrigin(7) + new Vector3(0f, 0f, GameData.PumpDistance));
            Box(pump, new Vector3(10f, 6f, 16f));
            DropPoinTrigger fuel = Add<DropPoinTrigger>(pump);
            fuel.FuelTrigger = true;
            fuel.FuelCheck = true;
            fuel.FuelStopTrigger = true;
            fuel.instance = Point("PumpIcon", pump.transform, Vector3.zero).AddComponent<bl_MiniMapItem>();
            Vector3 berlin = GameData.CityOrigin(0);
            DepotDoor(berlin + new Vector3(0f, 0f, 20f));
            CityBlocks(berlin + new Vector3(0f, 0f, 120f));
            Traffic(berlin + TrafficTruckOffset);
            ObjectPoolScript pool = Place<ObjectPoolScript>("TrafficPool");
            pool.pooledObject = prefab.TrafficCar;
            pool.pooledAmount = 5;
            Place<PoolManager>("PoolManager").Player = prefab.TrafficCar;
            Place<PoolSystem>("PoolSystem");
            GameObject sphere = Point("Sphere", null, new Vector3(-500f, 0f, -500f));
            sphere.AddComponent<MeshRenderer>();
            ShereMat spheres = Add<ShereMat>(sphere);
            spheres.This_Object = prefab.SphereCopy;
            spheres.This_Material = Data.SphereMaterial;

            // A trailer in each city, for vehicles that tow (CoachBusActive off).
            play.PlayerTrailer = new GameObject[GameData.Cities];
            for (int c = 0; c < GameData.Cities; c++)
            {
                play.PlayerTrailer[c] = Add<TrailerManager>(Point("Trailer " + c, null, GameData.CityOrigin(c) + new Vector3(10f, 0f, -20f))).gameObject;
            }

            FillPlaced();
            // The driving controls and the minimap show from the start.
            fuelSystem.ControlPanel.SetActive(true);
            fuelSystem.MiniMapPanel.SetActive(true);
            // The minimap sits in the top right corner; the handbrake icon starts hidden; the
            // settings fade panel ends its tween with a callback; indicators start off; sounds and icons.
            play.MiniMap.GetComponent<RectTransform>().anchorMin = new Vector2(0.75f, 0.7f);
            play.MiniMap.GetComponent<RectTransform>().anchorMax = new Vector2(1f, 1f);
            play.HandBrake_UI.SetActive(false);
            play.LeftIn.GetComponent<Image>().enabled = false;
            play.RightIn.GetComponent<Image>().enabled = false;
            core.UI.FadeSettingPanel.hasOnComplete = true;
            HomePage(core.UI, play.MinMapObj, play.PlayPanel, play.TimerPanel, play.MiniMap, play.MiniButton);
            // The settings page lies on the settings fade panel, and goes with it.
            play.SettingPanel.transform.SetParent(core.UI.FadeSettingPanel.transform);
            Sound(play.ReverceSound, "ReverseBeep");
            play.ReverceSound.loop = true;
            foreach (GameObject bus in buses)
            {
                Sound(bus.GetComponent<SoundManager>().Horn, "Horn");
                LightManager lights = bus.GetComponent<LightManager>();
                foreach (GameObject light in lights.LightLeft.Concat(lights.LightRight))
                {
                    light.SetActive(false);
                }
            }
            Icons(core.UI, "SetteliteImage", "TopDownImage", "topdownSprite", "SetteliteSprite", "ZoomOutSprite", "ZoomInSprite",
                "MusicPlayImage", "MusicPauseImage", "PlayMusicImage", "ChangeMusicImage");
            Icons(songs, "PlaySelectSprite", "PlayDeselectSprite", "PlayImage", "PauseImage");
        }

        /// <summary>Gives a placeholder source a clip named name, played only when asked.</summary>
        static void Sound(AudioSource source, string name)
        {
            source.playOnAwake = false;
            source.clip = Named(new AudioClip(), name);
            source.clip.length = 1f;
        }

        /// <summary>Sets each named Sprite field of target to a sprite of that name.</summary>
        static void Icons(object target, params string[] fields)
        {
            foreach (string field in fields)
            {
                target.GetType().GetField(field).SetValue(target, Named(new Sprite(), field));
            }
        }

        // From Berlin: the traffic truck (8 long), and the pooled car (4 long) nosed into its back.
        public static readonly Vector3 TrafficTruckOffset = new Vector3(-60f, 0f, -100f), TrafficCarOffset = new Vector3(-60f, 0f, -105.5f);

        class Prefabs
        {
            public GameObject DropPoint, Gift, FileBrowser, TrafficCar, SphereCopy;
            public GameObject[] Passengers;
        }

        // Made once after Register, like assets; made again if Host.Reset destroyed them.
        static Prefabs prefabs;

        /// <summary>The prefabs of PlayOne, kept out of the scene.</summary>
        static Prefabs PlayOnePrefabs()
        {
            if (prefabs != null && prefabs.DropPoint)
            {
                return prefabs;
            }
            prefabs = new Prefabs();
            prefabs.DropPoint = DropPointPrefab();
            prefabs.Passengers = new GameObject[3];
            for (int i = 0; i < prefabs.Passengers.Length; i++)
            {
                prefabs.Passengers[i] = Host.Prefab("Passenger" + i);
                prefabs.Passengers[i].AddComponent<SObjController>();
                prefabs.Passengers[i].AddComponent<SinglePlayer>();
            }
            prefabs.Gift = Host.Prefab("Gift");
            Box(prefabs.Gift, new Vector3(3f, 3f, 3f));
            Add<PlayerEventTrigger>(prefabs.Gift);
            prefabs.FileBrowser = Host.Prefab("FileBrowser");
            prefabs.FileBrowser.AddComponent<FileBrowser>();
            prefabs.TrafficCar = Host.Prefab("TrafficCar");
            prefabs.TrafficCar.tag = "Finish";
            // Its copies stand just behind the traffic truck, off Berlin's road.
            prefabs.TrafficCar.transform.position = GameData.CityOrigin(0) + TrafficCarOffset;
            prefabs.TrafficCar.AddComponent<Rigidbody>();
            Box(prefabs.TrafficCar, new Vector3(2f, 2f, 4f), false);
            Add<CollisionWithRB>(prefabs.TrafficCar);
            prefabs.SphereCopy = Host.Prefab("SphereCopy");
            prefabs.SphereCopy.AddComponent<MeshRenderer>();
            return prefabs;
        }

        /// <summary>The delivery zone placed at a mission's end: a trigger the bus stops on.</summary>
        static GameObject DropPointPrefab()
        {
            GameObject drop = Host.Prefab("DropPoint");
            Box(drop, new Vector3(12f, 6f, 40f));
            DropPoinTrigger trigger = Add<DropPoinTrigger>(drop);
            trigger.instance = Point("DropIcon", drop.transform, Vector3.zero).AddComponent<bl_MiniMapItem>();
            return drop;
        }

        /// <summary>City c's pickup: off until a job starts, then it boards five passengers.</summary>
        static GameObject Pickup(int c, Transform city, GameObject[] passengers)
        {
            GameObject pickup = Point("Pickup " + c, city, new Vector3(0f, 0f, GameData.PickupDistance));
            Box(pickup, new Vector3(14f, 6f, 6f));
            SelectTrailerTriggerScript trigger = Add<SelectTrailerTriggerScript>(pickup);
            trigger.Number = c;
            trigger.Passanger = passengers;
            trigger.SpawnPoint = new GameObject[trigger.PassangerCount];
            for (int i = 0; i < trigger.SpawnPoint.Length; i++)
            {
                trigger.SpawnPoint[i] = Point("PassengerSpawn" + i, pickup.transform, new Vector3(7f, 0f, 2f * i - 4f));
            }
            pickup.SetActive(false);
            return pickup;
        }

        /// <summary>A player bus: body, four wheels, door, passenger points, mirror, lights, sound.</summary>
        static GameObject Bus(int i)
        {
            GameObject bus = new GameObject(GameData.BusNames[i]);
            bus.tag = "mainTruck";
            bus.transform.position = new Vector3(-100f - 20f * i, 0f, -300f);
            bus.AddComponent<Rigidbody>();
            Box(bus, new Vector3(2.6f, 3.2f, 12f), false).center = new Vector3(0f, 1.6f, 0f);
            Vector3[] wheels = { new Vector3(-1.1f, 0.5f, 4f), new Vector3(1.1f, 0.5f, 4f), new Vector3(-1.1f, 0.5f, -4f), new Vector3(1.1f, 0.5f, -4f) };
            for (int w = 0; w < wheels.Length; w++)
            {
                GameObject wheel = Point("Wheel" + w, bus.transform, wheels[w]);
                wheel.tag = "WheelObj";
                wheel.AddComponent<WheelCollider>();
            }
            bus.AddComponent<RCCCarControllerV2>();
            ManagerOnTruck truck = Add<ManagerOnTruck>(bus);
            truck.AutoDoor = true;
            truck.Driver = Point("Driver", bus.transform, new Vector3(-0.8f, 1.5f, 4.5f));
            truck.Follow = Point("Follow", bus.transform, new Vector3(1.3f, 0f, 4.5f));
            truck.FollowDrop = Point("FollowDrop", bus.transform, new Vector3(4f, 0f, 4.5f));
            truck.FollowDrop1 = Point("FollowDrop1", bus.transform, new Vector3(4f, 0f, 2.5f));
            truck.Door = Point("Door", bus.transform, new Vector3(1.3f, 1f, 4.5f));
            truck.DoorClose = Point("DoorClose", bus.transform, new Vector3(1.3f, 1f, 4.5f));
            truck.DoorOpen = Point("DoorOpen", bus.transform, new Vector3(1.3f, 1f, 5.7f));
            truck.InView = Point("InView", bus.transform, new Vector3(0f, 2.2f, 3f)).transform;
            Add<TrailerManager>(bus);
            LightManager lights = Add<LightManager>(bus);
            lights.BackLightMatOn = Data.LightOn;
            lights.BackLightMatOff = Data.LightOff;
            AudioSource horn = Point("Horn", bus.transform, Vector3.zero).AddComponent<AudioSource>();
            horn.playOnAwake = false;
            horn.clip = Named(new AudioClip(), "Horn");
            horn.clip.length = 1f;
            Add<SoundManager>(bus).Horn = horn;
            Add<MirrorReflectionScript>(Point("Mirror", bus.transform, new Vector3(1.4f, 2.5f, 6f)));
            Point("MirrorCamera", bus.transform, new Vector3(1.4f, 2.5f, 6.2f)).AddComponent<MirrorCameraScript>();
            return bus;
        }

        /// <summary>The driving UI's touch buttons.</summary>
        static RCCMobileButtons MobileButtons()
        {
            RCCMobileButtons buttons = new GameObject("MobileButtons", typeof(RectTransform)).AddComponent<RCCMobileButtons>();
            Transform parent = buttons.transform;
            buttons.gasButton = Widget<RCCUIController>("GasButton", parent).gameObject;
            buttons.brakeButton = Widget<RCCUIController>("BrakeButton", parent).gameObject;
            buttons.leftButton = Widget<RCCUIController>("LeftButton", parent).gameObject;
            buttons.rightButton = Widget<RCCUIController>("RightButton", parent).gameObject;
            buttons.handbrakeButton = Widget<RCCUIController>("HandbrakeButton", parent).gameObject;
            buttons.boostButton = Widget<RCCUIController>("BoostButton", parent).gameObject;
            return buttons;
        }

        /// <summary>A depot gate whose two doors slide open while the bus is inside.</summary>
        static void DepotDoor(Vector3 position)
        {
            GameObject gate = Point("DepotDoor", null, position);
            Box(gate, new Vector3(12f, 6f, 6f));
            AutoDoor door = Add<AutoDoor>(gate);
            door.LeftDoor = Point("LeftDoor", gate.transform, new Vector3(-2f, 1.5f, 0f));
            door.LeftDoorPos = Point("LeftDoorPos", gate.transform, new Vector3(-2f, 1.5f, 0f));
            door.LeftDoorOpen = Point("LeftDoorOpen", gate.transform, new Vector3(-5f, 1.5f, 0f));
            door.RightDoor = Point("RightDoor", gate.transform, new Vector3(2f, 1.5f, 0f));
            door.RightDoorPos = Point("RightDoorPos", gate.transform, new Vector3(2f, 1.5f, 0f));
            door.RightDoorOpen = Point("RightDoorOpen", gate.transform, new Vector3(5f, 1.5f, 0f));
        }

        /// <summary>A trigger across the road that brings in three buildings as the bus enters.</summary>
        static void CityBlocks(Vector3 position)
        {
            GameObject blocks = Point("CityBlocks", null, position);
            LoadUnLoad load = Add<LoadUnLoad>(blocks);
            BoxCollider box = blocks.GetComponent<BoxCollider>();
            box.size = new Vector3(30f, 10f, 4f);
            box.isTrigger = true;
            load.Load = true;
            load.GetList = blocks;
            load.LoadList = new GameObject[3];
            for (int i = 0; i < load.LoadList.Length; i++)
            {
                load.LoadList[i] = Point("Building" + i, blocks.transform, new Vector3(i % 2 == 0 ? -20f : 20f, 0f, 10f * i));
                load.LoadList[i].SetActive(false);
            }
            load.UnLoadList = (GameObject[])load.LoadList.Clone();
        }

        /// <summary>
        /// A parked truck (its body kinematic) whose controller follows the input axes (AIActive off):
        /// the front axle steers, the rear one drives and steers the other way; every wheel brakes.
        /// </summary>
        static void Traffic(Vector3 position)
        {
            GameObject truck = Point("TrafficTruck", null, position);
            truck.tag = "Finish";
            Rigidbody body = truck.AddComponent<Rigidbody>();
            Box(truck, new Vector3(2.6f, 3f, 8f), false);
            Add<CollisionWithRB>(truck);
            Dot_Truck_Controller controller = Add<Dot_Truck_Controller>(truck);
            controller.carRigidbody = body;
            controller.COM = Point("COM", truck.transform, new Vector3(0f, 0.8f, 0f)).transform;
            controller.AIActive = false;
            controller.maxMotorTorque = 400f;
            controller.maxSteeringAngle = 30f;
            controller.truck_Infos = new List<Dot_Truck> { Axle(truck.transform, 3f), Axle(truck.transform, -3f) };
            controller.truck_Infos[0].steering = true;
            controller.truck_Infos[1].motor = controller.truck_Infos[1].steering = controller.truck_Infos[1].reverseTurn = true;
            controller.FrontLeftWheelTransform = controller.truck_Infos[0].leftWheel.transform;
        }

        /// <summary>An axle at z: two wheel colliders and their meshes, which start off their colliders.</summary>
        static Dot_Truck Axle(Transform truck, float z)
        {
            Dot_Truck axle = new Dot_Truck();
            string name = z > 0f ? "Front" : "Rear";
            axle.leftWheel = Point(name + "LeftWheel", truck, new Vector3(-1.1f, 0.5f, z)).AddComponent<WheelCollider>();
            axle.rightWheel = Point(name + "RightWheel", truck, new Vector3(1.1f, 0.5f, z)).AddComponent<WheelCollider>();
            axle.leftWheelMesh = Point(name + "LeftWheelMesh", truck, Vector3.zero);
            axle.rightWheelMesh = Point(name + "RightWheelMesh", truck, Vector3.zero);
            return axle;
        }
    }
}
