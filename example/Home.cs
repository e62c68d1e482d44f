// Host example: scene 1 "Home", the vehicle shop: vehicle choice, buying, upgrades, colours,
// ratings, the garage camera path, the city map and the custom-mode route picking, the task list.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        static void Home()
        {
            Core core = PlaceCore(DisplayBuses(), null);
            PlaceUpgrades();
            MapSelection map = Place<MapSelection>("MapSelection");
            map.Selected = Named(new Sprite(), "CitySelected");
            map.UnSelected = Named(new Sprite(), "CityUnselected");
            // Yellow marks the selected city on the map and white the others.
            map.SelectedColor = new Color(1f, 0.8f, 0f, 1f);
            map.UnSelectedColor = new Color(1f, 1f, 1f, 1f);

            AnimateSystem path = Place<AnimateSystem>("GarageCameraPath");
            path.AnimateCameraObject = core.MainCamera.gameObject;
            // One flag per vehicle, sized by GameData.Vehicles, the same as DefaultColor below.
            path.IsforwardActive = new bool[GameData.Vehicles];
            core.Play.AnimateGarageCamera = path;
            CamRotation turntable = Place<CamRotation>("TurntableCamera", new Vector3(0f, 3f, -12f));
            turntable.gameObject.AddComponent<Camera>();

            ColorChangeSystem paint = Place<ColorChangeSystem>("ColorChangeSystem");
            paint.ColorMaretial = Data.BusPaint;
            paint.DefaultColor = new Color[GameData.Vehicles];
            // Every vehicle starts out white.
            for (int i = 0; i < GameData.Vehicles; i++)
            {
                paint.DefaultColor[i] = new Color(1f, 1f, 1f, 1f);
            }
            paint.NewColor = new Color[]
            {
                new Color(1f, 1f, 1f, 1f), new Color(0.8f, 0f, 0f, 1f), new Color(0f, 0.3f, 0.8f, 1f),
                new Color(1f, 0.8f, 0f, 1f), new Color(0f, 0.6f, 0.2f, 1f), new Color(0.1f, 0.1f, 0.1f, 1f)
            };
            TruckConfig ratings = Place<TruckConfig>("TruckConfig");

            UnityAdsExample ads = Place<UnityAdsExample>("UnityAds");
            DailyTaskManager tasks = PlaceTasks(ads);
            Place<StartPromp>("StartPromp");
            FillPlaced();
            NameTasks(tasks);
            HomePage(core.UI, core.Play.ProfileTopPanel, core.Play.TruckPanel);
            // The arrows: the next or previous bus, then its ratings.
            core.Play.NextVehicle.onClick.AddListener(core.Play.TruckNext);
            core.Play.NextVehicle.onClick.AddListener(ratings.CurTruck);
            core.Play.PrevVehicle.onClick.AddListener(core.Play.TruckPrev);
            core.Play.PrevVehicle.onClick.AddListener(ratings.CurTruck);
        }

        /// <summary>The upgrade state of every bus, shared assets.</summary>
        static VehicleUpdates PlaceUpgrades()
        {
            // Its fields point at assets from Data, so upgrade state set here is seen wherever
            // those same assets are used.
            VehicleUpdates upgrades = Place<VehicleUpdates>("VehicleUpdates");
            upgrades.Steer = Data.Steer;
            upgrades.Engine = Data.Engine;
            upgrades.Speed = Data.Speed;
            upgrades.Brake = Data.Brake;
            upgrades.Vehicle = Data.Upgrades;
            upgrades.VehiclePercent = Data.BasePercent;
            // A copy, so price changes made through this component leave GameData.UpgradePrices as
            // it was for the next time the scene is built.
            upgrades.caseMoney = (int[])GameData.UpgradePrices.Clone();
            return upgrades;
        }
    }
}
