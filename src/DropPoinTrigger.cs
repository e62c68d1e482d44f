/*
 * A delivery or fuel-stop point that counts wheel colliders inside it, treating four or more as
 * the truck being parked. While the truck is parked and its speed rounds to 0, the point can show
 * fuel prompts through FuelSystem. Unless FuelTrigger is set, it also ends the job. For a coach
 * bus it releases the passengers and switches to the passenger camera, and for a trailer it only
 * completes the job. Both endings notify NewDropPoint, remove the minimap item and destroy this
 * object.
 */
using UnityEngine;

public class DropPoinTrigger : MonoBehaviour {

    /// <summary>
    /// The minimap marker that is removed with DestroyItem(true) when a job ends here.
    /// </summary>
    public bl_MiniMapItem instance;
    public bool StopBus;
    /// <summary>
    /// Count of WheelObj colliders inside. It is reset on enable and disable so a count from an
    /// earlier activation does not carry over.
    /// </summary>
    public int WheelCount;
    public bool FuelTrigger;
    public bool FuelStopTrigger;
    public bool FuelCheck;

    public bool FuelPromtOpen;
    /// <summary>
    /// Seconds the pump notification stays visible after a collider enters a fuel-stop trigger.
    /// </summary>
    public float FuelStopTime = 2;
    /// <summary>
    /// Cleared when four wheels are counted and set again once a prompt is shown, so each parking
    /// raises a prompt once.
    /// </summary>
    public bool FuelFilled = true;
    void Start () {
        WheelCount = 0;
        StopBus = false;
    }

    void OnEnable()
    {
        WheelCount = 0;
    }

    void OnDisable()
    {
        WheelCount = 0;
    }
	
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("WheelObj"))
        {
            WheelCount++;
        }

        // Runs for every entering collider, not only wheels, and each one schedules another hide.
        if (FuelStopTrigger)
        {
            FuelSystem.instance.PatrolPumpNotifi.SetActive(true);
            Invoke("InvokeNotifi", FuelStopTime);
        }

        // Below four wheels, FuelPromtOpen is also cleared so the fill prompt can open again.
        if (WheelCount >= 4)
        {
            StopBus = true;
            FuelFilled = false;

        }
        else
        {
            FuelPromtOpen = false;
            StopBus = false;
        }
    }
    
    void InvokeNotifi()
    {
        FuelSystem.instance.PatrolPumpNotifi.SetActive(false);
    }
    void OnTriggerStay(Collider other)
    {
        // With the engine running, the player is asked to switch it off; otherwise the fill prompt
        // opens if it is not already open.
        if (StopBus && FuelCheck && !FuelFilled && other.gameObject.CompareTag("mainTruck") && Mathf.Round(PlayManager.instance.speed) == 0)
        {
            if (PlayManager.instance.PlayerController.engineRunning)
            {
                FuelSystem.instance.EngineOffPrompt(true);
                FuelFilled = true;
            }
            else if (!FuelPromtOpen)
            {
                FuelPromtOpen = true;
                FuelSystem.instance.FillPrompt(true);
                FuelFilled = true;
            }
        }

        // Fuel triggers stop here; only delivery triggers end the job.
        if (!FuelTrigger)
        {
            if (StopBus && other.gameObject.CompareTag("mainTruck") && Mathf.Round(PlayManager.instance.speed) == 0)
            {
                if (PlayManager.instance.CoachBusActive)
                {
                    if (PlayManager.instance.MissionActive)
                    {
                        // Destroy only takes effect at the end of the frame. Deactivating first
                        // stops this object from handling more trigger calls before then, and
                        // OnDisable zeroes WheelCount.
                        gameObject.SetActive(false);
                        FuelSystem.instance.ActiveFuel = false;
                        FuelSystem.instance.FillFuel();
                        DropPassangerCall();
                        PlayManager.instance.PlayerHolt();
                        PlayManager.instance.MissionActive = false;
                        instance.DestroyItem(true);
                        PlayManager.instance.TruckManager.PassangerViewShow = true;
                        PlayManager.instance.TruckManager.DoorOn = true;
                        PlayManager.instance.CamManager.PassangerCamera();
                        PlayManager.instance.resetInput();
                        NewDropPoint.instance.JobDoneTrigger();
                        Destroy(gameObject);
                        
                    }
                }
                else if (PlayManager.instance.playerIns.GetComponent<TrailerManager>().Trailer.activeInHierarchy)
                {
                    // The trailer delivery skips the MissionActive check and the passenger and
                    // fuel steps.
                    NewDropPoint.instance.JobDoneTrigger();
                    PlayManager.instance.PlayerHolt();
                    PlayManager.instance.MissionActive = false;
                    instance.DestroyItem(true);
                    PlayManager.instance.resetInput();
                    Destroy(gameObject);
                    
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("WheelObj"))
        {
            WheelCount--;
        }

        // Leaving recomputes the parked state. Dropping below four wheels hides both fuel prompts
        // when FuelCheck is on.
        if (WheelCount >= 4)
        {
            StopBus = true;
            FuelFilled = false;
        }
        else
        {
            StopBus = false;
            if (FuelCheck)
            {
                if (FuelPromtOpen)
                {
                    FuelSystem.instance.FillPrompt(false);
                }
                FuelSystem.instance.EngineOffPrompt(false);
            }
        }
    }
    //Messages
    void DropPassangerCall()
    {
        // Unparents every SObjController in the scene, then switches the bus from its Follow
        // target to the two drop targets. It then rescans and starts each passenger in drop mode.
        Object[] passengers = FindObjectsOfType(typeof(SObjController));

        foreach (SObjController passenger in passengers)
        {
            passenger.transform.parent = null;
        }
        PlayManager.instance.TruckManager.Follow.SetActive(false);
        PlayManager.instance.TruckManager.FollowDrop.SetActive(true);
        PlayManager.instance.TruckManager.FollowDrop1.SetActive(true);

        Object[] droppedPassengers = FindObjectsOfType(typeof(SObjController));
        foreach (SObjController passenger in droppedPassengers)
        {
            passenger.transform.parent = null;

            passenger.FollowOnDrop = true;
            passenger.StartPassage();
        }
        // Empties PlayManager's passenger slots, which ManagerOnTruck's AutoDoor check reads.
        for (int i = 0; i < PlayManager.instance.PassangerNum.Length; i++)
        {

            PlayManager.instance.PassangerNum[i] = null;
        }
    }
   
}
