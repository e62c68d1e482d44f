// Stand-in for Realistic Car Controller's RCCMobileButtons: holds the driving UI's touch buttons
// (each carries an RCCUIController); RCCCarControllerV2 reads them.
using UnityEngine;

public class RCCMobileButtons : MonoBehaviour
{
    public GameObject gasButton;
    public GameObject brakeButton;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject handbrakeButton;
    public GameObject boostButton;
}
