// Stand-in for Realistic Car Controller's RCCCameraOrbit: the orbit camera; the game only names
// the type, so it does nothing.
using UnityEngine;

public class RCCCameraOrbit : MonoBehaviour
{
}
