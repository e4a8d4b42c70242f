// Stand-in for DOTween's PathMode (the tween library is not here).
namespace DG.Tweening
{
    public enum PathMode
    {
        Full3D
    }
}
