/*
 * Moves a camera object onto one of several DOTween paths and plays that path forward or backward.
 * All three SwitchPath overloads end in PathDirection, which reparents the camera under a path
 * object, snaps it to that object's position, then starts playback. It also restarts every path
 * when playing forward, or plays every path backward when isBackWorkALL is set. PathDirection
 * stores the opposite of the direction it just played, so repeated parameterless SwitchPath calls
 * alternate forward and backward.
 */
using UnityEngine;
using DG.Tweening;

public class AnimateSystem : MonoBehaviour
{
    public GameObject AnimateCameraObject;
    
    /// <summary>
    /// CameraPathObject and CameraPath are read with the same index, so entry i of one must belong
    /// with entry i of the other.
    /// </summary>
    public GameObject[] CameraPathObject;

    public DOTweenPath[] CameraPath;

    /// <summary>
    /// With UseBackParentChange, a backward move uses path pathIndex + 1, so pathIndex must be
    /// below CameraPath.Length - 1.
    /// </summary>
    public bool isBackWork, isBackWorkALL, UseBackParentChange;

    public int VehicleNum;

    public bool[] IsforwardActive;

    public void SwitchPath(int pathIndex)
    {
       PathDirection(pathIndex, true);
    }

    public void SwitchPath()
    {
        PathDirection(VehicleNum, IsforwardActive[VehicleNum]);
    }

    public void SwitchPath(bool Isforward)
    {
        PathDirection(VehicleNum, Isforward);
    }

    public  void PathDirection(int pathIndex, bool Isforward)
    {

        //when need to bring reverse throw parent switch
        if(UseBackParentChange)
        {
            if (!Isforward)
            {
                AnimateCameraObject.transform.parent = CameraPath[pathIndex + 1].gameObject.transform;
                AnimateCameraObject.transform.position = CameraPathObject[pathIndex + 1].gameObject.transform.position;
            }
            else
            {
                AnimateCameraObject.transform.parent = CameraPathObject[pathIndex].gameObject.transform;
                AnimateCameraObject.transform.position = CameraPathObject[pathIndex].gameObject.transform.position;
            }
        }
        else
        {
            AnimateCameraObject.transform.parent = CameraPathObject[pathIndex].gameObject.transform;
            AnimateCameraObject.transform.position = CameraPathObject[pathIndex].gameObject.transform.position;
        }
        
       

        //forward or backward

        if(Isforward)
        {
            IsforwardActive[VehicleNum] = false;
            // DORestart rewinds the tween so DOPlayForward starts from the path's beginning rather
            // than resuming mid-way.
            CameraPath[pathIndex].DORestart();
            CameraPath[pathIndex].DOPlayForward();
        }
        else
        {
            IsforwardActive[VehicleNum] = true;
            // Backward play uses path pathIndex + 1 whether or not UseBackParentChange is set, so
            // pathIndex must be below CameraPath.Length - 1 for any backward call.
            CameraPath[pathIndex+1].DOPlayBackwards(); 
        }



        //when all path functionality is required
        if (Isforward)
        {
            // Playing forward always restarts every path as well, not only path pathIndex.
            for (int i = 0; i < CameraPath.Length; i++)
            {
                CameraPath[i].DORestart();
                CameraPath[i].DOPlayForward(); 
                
            }
        }
        else
        {
            if(isBackWorkALL)
            {
                for (int i = 0; i < CameraPath.Length; i++)
                {
                    CameraPath[i].DOPlayBackwards();
                }
            }
        }
        
    }

}
