// Stand-in for Realistic Car Controller's RCCCamManager: switches the driving camera. No cameras
// are drawn; PassengerView tells which view is on.
using UnityEngine;

public class RCCCamManager : MonoBehaviour
{
    public bool PassengerView;

    // Shows the passenger view while the player bus's ManagerOnTruck.PassangerViewShow is set,
    // and the driving view otherwise.
    public void PassangerCamera()
    {
        ManagerOnTruck truck = PlayManager.instance ? PlayManager.instance.TruckManager : ManagerOnTruck.instance;
        PassengerView = truck && truck.PassangerViewShow;
    }
}
