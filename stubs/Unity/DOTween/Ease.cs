// Stand-in for DOTween's Ease (the tween library is not here): the common curves, computed in Core/EaseManager.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutSine,
        OutQuad,
        InCubic,
        InBack,
        OutBack
    }
}
