// Stand-in for DOTween Pro's DOTweenPath: a camera path tween. Nothing moves; the component only
// records which way it was last played.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenPath : MonoBehaviour
    {
        // true after DOPlayForward/DORestart, false after DOPlayBackwards.
        public bool IsForward = true;
        // "forward", "backwards" or "restart"; empty until first played.
        public string LastPlayed = "";

        public void DOPlayForward()
        {
            IsForward = true;
            LastPlayed = "forward";
        }

        public void DOPlayBackwards()
        {
            IsForward = false;
            LastPlayed = "backwards";
        }

        public void DORestart(bool fromHere = false)
        {
            IsForward = true;
            LastPlayed = "restart";
        }
    }
}
