// Stand-in for DOTween's RotateMode (the tween library is not here). Fast: shortest way; FastBeyond360: the full difference, past 360.
namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast,
        FastBeyond360
    }
}
