// Stand-in for the passenger animation asset's SinglePlayer: the passenger's animation clip.
// 2 = walking to board (set by SelectTrailerTriggerScript), 4 = seated in the bus, 5 = got off
// (both set by SObjController).
using UnityEngine;

public class SinglePlayer : MonoBehaviour
{
    public int ClipNum;
}
