// Stand-in for DOTween Pro: what its tween components share. Nothing moves; a tween only records
// which way it was last played so the game's panel and camera flow can be observed.
// (Declaring DG.Tweening also declares namespace DG, which UIAnimation.cs imports.)
using UnityEngine;

namespace DG.Tweening
{
    public abstract class TweenComponent : MonoBehaviour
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
