/*
 * Truck component reached through a static instance. Every LateUpdate it slides the door toward
 * the open or closed marker according to DoorOn. It may also open the door automatically once a
 * mission's passenger slots are filled. Collisions during a mission or in free mode lower
 * PlayManager's goods-damage slider by MinDamage at most once per second.
 */
using UnityEngine;

public class ManagerOnTruck : MonoBehaviour {
    public static ManagerOnTruck instance;

    public Collision Body;
    
    public Transform InView;
    public GameObject MirrorObject;
    public GameObject PassangerView;
    public bool PassangerViewShow;
    public Transform[] StartView;

    //doors
    public GameObject Driver;
    public GameObject Follow;
    public GameObject FollowDrop;
    public GameObject FollowDrop1;

    public GameObject Door;
    public GameObject DoorOpen;
    public GameObject DoorClose;
    public bool DoorOn;
    public bool AutoDoor;

    [Header("Health")]
    public bool CallOnce;
    public float DoorSpeed = 1;

    void Awake()
    {
        // If several trucks exist, the last one to run Awake becomes the instance.
        instance = this;
    }
	
	// Update is called once per frame
	void LateUpdate () {

        if (DoorOn)
        {
            // MoveTowards caps each step at DoorSpeed * deltaTime, so the door moves DoorSpeed
            // units per second and stops exactly on the marker.
            Door.transform.position = Vector3.MoveTowards(Door.transform.position, DoorOpen.transform.position, DoorSpeed * Time.deltaTime);
        }
        else
        {
            Door.transform.position = Vector3.MoveTowards(Door.transform.position, DoorClose.transform.position, DoorSpeed * Time.deltaTime);
        }

        // Opens the door during a mission once the first and last passenger slots are filled,
        // unless the last passenger's ClipNum is 4 or 5. Nothing here closes it.
        if (AutoDoor && (PlayManager.instance.MissionActive) && (PlayManager.instance.PassangerNum.Length > 0) && (PlayManager.instance.PassangerNum[0]) && (PlayManager.instance.PassangerNum[PlayManager.instance.PassangerNum.Length - 1]))
        {
            if(!((PlayManager.instance.PassangerNum[PlayManager.instance.PassangerNum.Length - 1].GetComponent<SinglePlayer>().ClipNum == 4) || (PlayManager.instance.PassangerNum[PlayManager.instance.PassangerNum.Length - 1].GetComponent<SinglePlayer>().ClipNum == 5)))
            {
                DoorOn = true;
            }
            
        }
	}
    #region Called Messages
    /// <summary>
    /// While AutoDoor's conditions hold, the next LateUpdate sets this back to open.
    /// </summary>
    public void DoorActiveCall()
    {
        DoorOn = !DoorOn;
    }
    #endregion
    

    void OnCollisionEnter(Collision other)
    {
        // CallOnce is set on the first contact, so one collision applies damage once no matter how
        // many contacts it has. A collision with no contacts applies no mission damage.
        foreach (ContactPoint contact in other.contacts)

        {
            if (PlayManager.instance.MissionActive && !CallOnce)
            {
                Damage();
                CallOnce = true;
                Invoke("ResetCall", 1);
            }

        }
        // Free mode damage does not depend on contacts.
        if (PlayManager.instance.IsFreeMode && !CallOnce)
        {
            Damage();
            CallOnce = true;
            Invoke("ResetCall", 1);
        }
    }

    /// <summary>
    /// A hit that finds the slider above 0 only subtracts. GameOver(1) comes on a later hit that
    /// finds the slider at 0 or below.
    /// </summary>
    void Damage()
    {
        if (PlayManager.instance.GoodsDamageSlider.value > 0)
        {
            if (PlayManager.instance.IsFreeMode)
            {
                PlayManager.instance.GoodsDamageSlider.value -= PlayManager.instance.MinDamage;
            }
            else
            {
                PlayManager.instance.GoodsDamageSlider.value -= PlayManager.instance.MinDamage;
            }
        }
        else if (PlayManager.instance.GoodsDamageSlider.value <= 0)
        {
            PlayManager.instance.GoodsDamageSlider.value = 0;
            PlayManager.instance.GameOver(1);

        }


    }

    /// <summary>
    /// Invoked one second after damage so the next collision can count again.
    /// </summary>
    void ResetCall()
    {
        CallOnce = false;
    }
}
