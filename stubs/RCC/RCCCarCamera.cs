// Stand-in for Realistic Car Controller's RCCCarCamera: the chase camera; playerCar is the car it
// follows. Nothing is drawn.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public static RCCCarCamera instance;

    public Transform playerCar;

    void Awake()
    {
        instance = this;
    }
}
