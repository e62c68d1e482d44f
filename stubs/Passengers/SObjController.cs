// Stand-in for the passenger animation asset's SObjController: walks a passenger on or off the
// player bus. StartPassage with FollowOnDrop false walks to the bus's "Follow" point, then the
// passenger rides in the bus (parented to it, SinglePlayer.ClipNum 4). With FollowOnDrop true it
// walks to the bus's "FollowDrop" point and stays there (ClipNum 5). Each walk takes WalkTime
// seconds, so passengers arrive even if the bus moves meanwhile.
using UnityEngine;

public class SObjController : MonoBehaviour
{
    public bool FollowOnDrop;
    public float WalkTime = 2f;
    public bool Walking;

    ManagerOnTruck bus;
    Transform target;
    float walked;

    public void StartPassage()
    {
        bus = PlayManager.instance ? PlayManager.instance.TruckManager : ManagerOnTruck.instance;
        if (!bus)
        {
            return;
        }
        GameObject point = FollowOnDrop ? bus.FollowDrop : bus.Follow;
        if (!point)
        {
            return;
        }
        target = point.transform;
        walked = 0f;
        Walking = true;
    }

    void Update()
    {
        if (!Walking)
        {
            return;
        }
        if (!target)
        {
            Walking = false;
            return;
        }
        float left = WalkTime - walked;
        walked += Time.deltaTime;
        if (left > Time.deltaTime)
        {
            // Covers the remaining distance evenly over the remaining walk time.
            float step = Vector3.Distance(transform.position, target.position) * Time.deltaTime / left;
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
            return;
        }
        transform.position = target.position;
        Walking = false;
        if (FollowOnDrop)
        {
            GetComponent<SinglePlayer>().ClipNum = 5;
        }
        else
        {
            transform.parent = bus.transform;
            GetComponent<SinglePlayer>().ClipNum = 4;
        }
    }
}
