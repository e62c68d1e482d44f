// Stand-in for Realistic Car Controller's RCCCarChange: the list of drivable cars, vehicles[0]
// being the one in use (PlayManager.PlayerUpdate puts the player bus there).
using UnityEngine;

public class RCCCarChange : MonoBehaviour
{
    public static RCCCarChange instance;

    public RCCCarControllerV2[] vehicles = new RCCCarControllerV2[1];

    void Awake()
    {
        instance = this;
    }

    // The engine button of the driving UI (PlayManager.PlayGame): starts or stops the engine of
    // the car in use.
    public void SelectClick()
    {
        if (vehicles != null && vehicles.Length > 0 && vehicles[0])
        {
            vehicles[0].KillOrStartEngine();
        }
    }
}
