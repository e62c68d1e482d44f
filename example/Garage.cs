// Host example: scene 0 "garage", the main menu: career and daily-task panels, the daily login
// reward, the special offer, the start-up popup, ad consent and ads, settings, store, exit and the
// free-mode start.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        static void Garage()
        {
            Core core = PlaceCore(DisplayBuses(), null);
            Place<Admob_Consent>("Admob_Consent");
            Place<chart_Ads>("chart_Ads");
            UnityAdsExample ads = Place<UnityAdsExample>("UnityAds");
            DailyTaskManager tasks = PlaceTasks(ads);
            Place<DailyOffer>("DailyOffer");
            Place<RealTimeCounts>("SpecialOffer");
            Place<StartPromp>("StartPromp");
            Counter<ExperiencePts>("ExperiencePts");
            DataSaver saver = Place<DataSaver>("DataSaver");
            saver.SaveText = new string[] { "Guest", "10000" };
            saver.LoadText = new string[1];
            FillPlaced();
            NameTasks(tasks);
            HomePage(core.UI, core.Play.HomeGarage, core.Play.GarageMiddlePanel, core.Play.ProfileTopPanel, core.Play.ProfileBottomPanel);
            // The control indicators: touch, the default, lit alone.
            core.Play.SteerOn.SetActive(false);
            core.Play.AccelerometerOn.SetActive(false);
        }

        /// <summary>The buses shown in the garage and the shop, one per vehicle, all on one spot (the turntable).</summary>
        static GameObject[] DisplayBuses()
        {
            GameObject[] buses = new GameObject[GameData.Vehicles];
            for (int i = 0; i < buses.Length; i++)
            {
                buses[i] = Point(GameData.BusNames[i], null, Vector3.zero);
            }
            return buses;
        }

        /// <summary>The daily-task panel: 22 tasks with their rewards.</summary>
        static DailyTaskManager PlaceTasks(UnityAdsExample ads)
        {
            DailyTaskManager tasks = Place<DailyTaskManager>("DailyTaskManager");
            tasks.UnityAd = ads;
            tasks.taskComplete = new int[GameData.Tasks];
            tasks.RewardCoin = (int[])GameData.TaskRewards.Clone();
            tasks.RewardCoinString = new string[GameData.Tasks];
            tasks.RewardPanelNum = new int[GameData.Tasks];
            for (int i = 0; i < GameData.Tasks; i++)
            {
                tasks.RewardCoinString[i] = GameData.TaskRewards[i].ToString();
                // Task 20 pays no coins, so it shows the second reward panel.
                tasks.RewardPanelNum[i] = GameData.TaskRewards[i] == 0 ? 1 : 0;
            }
            return tasks;
        }

        static void NameTasks(DailyTaskManager tasks)
        {
            for (int i = 0; i < GameData.Tasks; i++)
            {
                tasks.TaskText[i].text = GameData.TaskNames[i];
            }
        }
    }
}
