// Stand-in for Realistic Car Controller's RCCTruckTrailer: a trailer; COM is its centre of mass
// marker, set by TrailerManager.
using UnityEngine;

public class RCCTruckTrailer : MonoBehaviour
{
    public Transform COM;
}
