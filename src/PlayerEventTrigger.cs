/*
 * Fires a player event when a collider enters this trigger, then removes the trigger. With
 * EasyTrigger set, only colliders tagged mainTruck count and EventNumber is passed on. Otherwise
 * any collider counts and is itself passed on.
 */
using UnityEngine;

public class PlayerEventTrigger : MonoBehaviour
{

    public bool EasyTrigger = true;
    public bool IsHideUse = true;
    public int EventNumber = 1;

    void OnTriggerEnter(Collider other)
    {
        if (EasyTrigger)
        {
            if (other.CompareTag("mainTruck"))
            {
                HideObject(false);

                PlayerEvent.instance.EventTrigger(EventNumber);

            }
        }
        else
        {
            HideObject(false);

            PlayerEvent.instance.EventTrigger(other.gameObject);
        }
    }

    /// <summary>
    /// With IsHideUse the object is only deactivated and can be reactivated later. Without it,
    /// false destroys the object and true does nothing.
    /// </summary>
    void HideObject(bool active)
    {
        if (IsHideUse)
        {
            gameObject.SetActive(active);
        }
        else
        {
            if (active == false)
            {
                Destroy(gameObject);
            }
        }

    }
}
