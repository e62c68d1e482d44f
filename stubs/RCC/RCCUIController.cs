// Stand-in for Realistic Car Controller's RCCUIController: a touch button of the driving UI.
// pressing is true while the finger is on it; RCCCarControllerV2 reads it.
using UnityEngine;

public class RCCUIController : MonoBehaviour
{
    public bool pressing;
}
