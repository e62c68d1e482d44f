// Host example: the game's data. The assets (ScriptableObjects, materials, clips) are made once and
// shared by every scene, as Unity keeps assets loaded; each is named after what it holds, since
// that name is its PlayerPrefs key. The tables are the inspector values of the scenes.
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
    public class GameData
    {
        public const int Vehicles = 5;
        public const int Cities = 8;
        public const int MissionsPerCity = 4;
        public const int Tasks = 22;
        public const int LoginDays = 7;

        // The pickup trigger lies this far ahead of a city's spawn point; Oslo's fuel pump this far.
        public const float PickupDistance = 60f;
        public const float PumpDistance = 30f;

        public static readonly string[] CityNames = { "Berlin", "Paris", "Rome", "Madrid", "Vienna", "Prague", "Lisbon", "Oslo" };
        public static readonly string[] BusNames = { "bus1", "bus2", "bus3", "bus4", "bus5" };
        // The first bus is free; the last two can also be bought in the store (BuyTruckByIAP).
        public static readonly int[] BusPrices = { 0, 5000, 12000, 20000, 30000 };
        public static readonly string[] BusStorePrices = { "0", "0", "0", "2.99", "4.99" };
        // Which buy panel a bus shows: coins, or the store product of bus 4 or bus 5.
        public static readonly int[] BusBuyPanels = { 0, 0, 0, 1, 2 };
        public static readonly int[] UpgradePrices = { 500, 1000, 1500, 2000 };
        public static readonly int[] CustomJobCash = { 600, 800, 1000, 1200 };
        public static readonly int[] GiftCoins = { 10, 20, 30, 40, 50, 60, 70, 80, 100 };

        public static readonly string[] TaskNames =
        {
            "Complete your first job", "Drive 500 km", "Unlock 2 jobs in Lisbon", "Unlock 3 jobs in Prague",
            "Buy a new bus", "Fully upgrade a bus", "Drive 1000 km in free mode", "Finish 2 jobs without damage",
            "Finish a job under 60 km/h", "Spend 1000 coins on upgrades", "Watch 3 videos", "Unlock 4 jobs in Prague",
            "Unlock 4 jobs in Berlin", "Unlock 4 jobs in Lisbon", "Unlock 4 jobs in Oslo", "Unlock 4 jobs in Vienna",
            "Unlock 4 jobs in Rome", "Unlock 4 jobs in Madrid", "Unlock 4 jobs in Paris", "Spend 5000 coins on fuel",
            "Play every day", "Drive in Berlin"
        };
        public static readonly int[] TaskRewards =
        {
            200, 500, 300, 400, 500, 1000, 800, 400, 300, 500, 300, 600,
            600, 600, 600, 600, 600, 600, 600, 1000, 0, 200
        };

        /// <summary>Where city c lies: its spawn point, facing +z.</summary>
        public static Vector3 CityOrigin(int c)
        {
            return new Vector3(c * 1000f, 0f, 0f);
        }

        /// <summary>
        /// Where mission m of a city ends, from the city's spawn point. Mission 0 is straight ahead,
        /// past the pickup trigger (PickupDistance ahead).
        /// </summary>
        public static Vector3 DropOffset(int m)
        {
            Vector3[] offsets = { new Vector3(0f, 0f, 200f), new Vector3(150f, 0f, 300f), new Vector3(-200f, 0f, 400f), new Vector3(300f, 0f, 500f) };
            return offsets[m];
        }

        // Shared assets.
        public ItemClass[] BusPrice = new ItemClass[Vehicles];
        public ItemClass CityNumber, DestinationCity, RoadNumber, PlayerNumber, Money;
        public LevelClass[] CityJobs = new LevelClass[Cities];
        public ItemListClass CustomCash;
        public ItemClass[] Steer = new ItemClass[Vehicles], Engine = new ItemClass[Vehicles], Speed = new ItemClass[Vehicles], Brake = new ItemClass[Vehicles];
        public EnigneClass[] Upgrades = new EnigneClass[Vehicles], BasePercent = new EnigneClass[Vehicles];
        public ItemClass FuelOutStage, GoodsDamageStage, TimeOutStage;
        public Material[] BusPaint = new Material[Vehicles];
        public Material LightOn, LightOff, SphereMaterial;
        public AudioClip[] Songs = new AudioClip[4];

        public GameData()
        {
            for (int i = 0; i < Vehicles; i++)
            {
                BusPrice[i] = Item("BusPrice" + i, BusPrices[i]);
                Steer[i] = Item("BusSteer" + i, 8);
                Engine[i] = Item("BusEngine" + i, 5000);
                Speed[i] = Item("BusSpeed" + i, 100);
                Brake[i] = Item("BusBrake" + i, 6500);
                Upgrades[i] = Asset<EnigneClass>("BusUpgrades" + i);
                BasePercent[i] = Asset<EnigneClass>("BusBasePercent" + i);
                BasePercent[i].Steer = 40 + 5 * i;
                BasePercent[i].Speed = 45 + 5 * i;
                BasePercent[i].Enigne = 50 + 5 * i;
                BasePercent[i].Brake = 40 + 5 * i;
                BusPaint[i] = new Material();
                BusPaint[i].name = "BusPaint" + i;
            }
            CityNumber = Item("CityNumber", 0);
            DestinationCity = Item("DestinationCity", 0);
            RoadNumber = Item("RoadNumber", 0);
            PlayerNumber = Item("PlayerNumber", 0);
            Money = Item("MyMoney", 10000);
            for (int c = 0; c < Cities; c++)
            {
                CityJobs[c] = Asset<LevelClass>(CityNames[c] + "Jobs");
                CityJobs[c].CurrentCity = c;
                CityJobs[c].mission = new List<int> { 1, 1, 0, 0 };
            }
            CustomCash = Asset<ItemListClass>("CustomJobCash");
            CustomCash.item = (int[])CustomJobCash.Clone();
            FuelOutStage = Item("FuelOutStage", 0);
            GoodsDamageStage = Item("GoodsDamageStage", 0);
            TimeOutStage = Item("TimeOutStage", 0);
            LightOn = new Material();
            LightOn.name = "BackLightOn";
            LightOff = new Material();
            LightOff.name = "BackLightOff";
            SphereMaterial = new Material();
            SphereMaterial.name = "SphereMaterial";
            for (int i = 0; i < Songs.Length; i++)
            {
                Songs[i] = new AudioClip();
                Songs[i].name = "Song " + (i + 1);
                Songs[i].length = 180f;
            }
        }

        /// <summary>
        /// The routes of every city. Mission m of city c ends at dropPoints[c][m], which lies
        /// DropOffset(m) from the city's spawn point (no drop points outside PlayOne).
        /// </summary>
        public static List<GameLevels> Missions(Transform[][] dropPoints)
        {
            List<GameLevels> levels = new List<GameLevels>();
            for (int c = 0; c < Cities; c++)
            {
                GameLevels city = new GameLevels();
                city._cityNo = c;
                city._missions = new Missions[MissionsPerCity];
                for (int m = 0; m < MissionsPerCity; m++)
                {
                    int destination = (c + m + 1) % Cities;
                    Missions mission = new Missions();
                    mission.CityName = CityNames[c];
                    mission.CouriorCity = CityNames[destination];
                    mission.CouriorCompany = CityNames[c] + " Coach Lines";
                    mission.CouriorType = m % 2 == 0 ? "City Coach" : "Express Coach";
                    mission.PassangerNumber = "Passengers: 5";
                    mission.DesCityNum = destination;
                    mission._trailerIndex = m % 2;
                    mission._cashPoints = 500 + 250 * m;
                    mission._timers = 300 + 60 * m;
                    mission._dropPoint = dropPoints == null ? null : dropPoints[c][m];
                    // Shown as the game's distance readout shows it: 4 units to the metre.
                    mission.ShowDistance = Mathf.Round(DropOffset(m).magnitude / 4f) + " m";
                    mission.ShowTime = (int)(mission._timers / 60) + ":00 min";
                    city._missions[m] = mission;
                }
                levels.Add(city);
            }
            return levels;
        }

        static ItemClass Item(string name, int value)
        {
            ItemClass item = Asset<ItemClass>(name);
            item.item = value;
            return item;
        }

        static T Asset<T>(string name) where T : ScriptableObject
        {
            T asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }
    }
}
