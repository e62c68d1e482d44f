/*
 * When the truck tagged mainTruck enters during a coach bus run, this registers the spawner with
 * UIAnimation and, outside custom mode, starts passenger boarding. TriggerAnEvent stops the truck
 * and spawns PassangerCount random passenger prefabs at the spawn points into
 * PlayManager.PassangerNum. It then starts every SObjController's passage, switches to the
 * passenger camera, plays the home page tweens backwards and shows the boarding panel.
 */
using UnityEngine;
using DG.Tweening;
public class SelectTrailerTriggerScript : MonoBehaviour
{
    public int Number;
    public GameObject[] Passanger;
    public GameObject[] SpawnPoint;
    int PassCount;

    public int PassangerCount = 5;

    void OnTriggerEnter(Collider other)
    {

       
        if (PlayManager.instance.CoachBusActive && other.gameObject.CompareTag("mainTruck"))
        {
            // Stored before the custom-mode check, so UIAnimation holds this spawner in both
            // modes.
            UIAnimation.instance.PassangerSpawn = gameObject.GetComponent<SelectTrailerTriggerScript>();
            if (!PlayManager.instance.IsCustomMode)
            {
                TriggerAnEvent();
            }
        }
        // Any mainTruck entry disables the trigger, also outside coach bus mode, so it fires once
        // until reactivated.
        if (other.gameObject.CompareTag("mainTruck"))
        {
            gameObject.SetActive(false);
        }

    }

    public void TriggerAnEvent()
    {
        // Kinematic with zero velocity halts the truck for spawning; it is switched back at the
        // end of this same call.
        PlayManager.instance.PlayerRB.isKinematic = true;
        PlayManager.instance.PlayerRB.velocity = Vector3.zero;

        PlayManager.instance.TruckManager.Follow.SetActive(true);
        PlayManager.instance.TruckManager.FollowDrop.SetActive(false);
        PlayManager.instance.TruckManager.FollowDrop1.SetActive(false);

        // PassangerCount must not exceed the length of SpawnPoint or PassangerNum, or indexing
        // throws.
        for (PassCount = 0; PassCount < PassangerCount; PassCount++)
        {
            // Random.Range with ints excludes the upper bound, so any prefab in Passanger may be
            // picked.
            PlayManager.instance.PassangerNum[PassCount] = Instantiate(Passanger[Random.Range(0, Passanger.Length)],SpawnPoint[PassCount].transform.position, SpawnPoint[PassCount].transform.rotation);
        }

        // FindObjectsOfType returns every active SObjController in the scene, not only those
        // spawned here, and each needs a SinglePlayer component.
        foreach (SObjController model in FindObjectsOfType<SObjController>())
        {
            model.FollowOnDrop = false;

            model.GetComponent<SinglePlayer>().ClipNum = 2;
            model.StartPassage();
        }

        PlayManager.instance.TruckManager.PassangerViewShow = true;
        FindObjectOfType<RCCCamManager>().PassangerCamera();

        foreach (DOTweenAnimation model in UIAnimation.instance.HomePage)
        {
            if(!model.gameObject.activeInHierarchy)
                model.gameObject.SetActive(true);

            model.DOPlayBackwards();
            
        }

        // The boarding panel stays hidden while CompletePanel is active.
        if (PlayManager.instance.CompletePanel.activeInHierarchy)
            PlayManager.instance.PassangerBoardPanel.SetActive(false);
        else
            PlayManager.instance.PassangerBoardPanel.SetActive(true);

        PlayManager.instance.PlayerRB.isKinematic = false;

    }
}
