/*
 * Orbits this object around the position of PlayManager.instance.playerIns about the world up axis
 * at -10 degrees per second, every frame or, with UseFrameRate, only on frames whose number is a
 * multiple of frameNum.
 */
using UnityEngine;

public class CamRotation : MonoBehaviour
{
    public float frameCount;
    public bool UseFrameRate, UseFrameCount;
    public float frameNum = 30;

    // Update is called once per frame
    void Update()
    {
        RotateCamera();
    }

    void RotateCamera()
    {
        if (UseFrameRate)
        {
            if(UseFrameCount)
            {
                frameCount = Time.frameCount;
            }
            // With frameNum 30 the turn happens on frames 30, 60, 90 and so on, each by one
            // frame's share, so the orbit runs about 30 times slower.
            if (Time.frameCount % frameNum == 0)
            {
                this.transform.RotateAround(PlayManager.instance.playerIns.transform.position, Vector3.up, -10 * Time.deltaTime);
            }
        }
        else
        {
            this.transform.RotateAround(PlayManager.instance.playerIns.transform.position, Vector3.up, -10 * Time.deltaTime);
        }
    }
}
