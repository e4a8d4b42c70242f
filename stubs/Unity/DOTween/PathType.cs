// Stand-in for DOTween's PathType (the tween library is not here).
namespace DG.Tweening
{
    public enum PathType
    {
        Linear,
        CatmullRom
    }
}
