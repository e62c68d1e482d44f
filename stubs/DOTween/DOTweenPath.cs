// Stand-in for DOTween Pro's DOTweenPath: a camera path tween (see TweenComponent).
namespace DG.Tweening
{
    public class DOTweenPath : TweenComponent
    {
    }
}
