// Stand-in for DOTween's LoopType (the tween library is not here).
namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo
    }
}
