// Stand-in for DOTween Pro's DOTweenAnimation: an inspector-configured UI tween. Nothing moves; the
// component only records which way it was last played so the game's panel flow can be observed.
// (Declaring DG.Tweening also declares namespace DG, which UIAnimation.cs imports.)
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        // Inspector flag: the tween has an on-complete callback (not whether it has finished).
        public bool hasOnComplete;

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
