/*
 * Routes gameplay events to responses through one scene-wide instance. Numbered events go through
 * a switch in which only number 1 does anything: it plays the gift animation. Object events log
 * the object and check its tag, with no further action.
 */
using UnityEngine;

public class PlayerEvent : MonoBehaviour
{
    public static PlayerEvent instance;
	[Header ("Editor")]
    public bool DebugOn;

    private GameObject Target;
    private void Awake()
    {
        // Each Awake overwrites instance, so with several copies in a scene the last one to wake
        // receives every event.
        instance = this;
    }
    public void EventTrigger(int Number)
    {
        if (DebugOn)
        {
                Debug.Log("Event Trigger by Number = " + Number);
        }
        switch (Number)
        {
            case 1:
                GetGift();
                break;
            default:

                break;
        }
    }
	public void EventTrigger(GameObject NewObject)
    {
        if (DebugOn)
        {
                Debug.Log("Event Trigger by Object = " + NewObject);
        }
        if (NewObject.CompareTag("mainTruck"))
        {

        }
        
    }

    void GetGift()
    {
        UIAnimation.instance.AnimateGetGift();
    }
}
