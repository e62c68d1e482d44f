// Stand-in for DOTween Pro's DOTweenAnimation: an inspector-configured UI tween (see TweenComponent).
namespace DG.Tweening
{
    public class DOTweenAnimation : TweenComponent
    {
        // Inspector flag: the tween has an on-complete callback (not whether it has finished).
        public bool hasOnComplete;
    }
}
