// Stand-in for DOTween's TweenCallback (the tween library is not here).
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
