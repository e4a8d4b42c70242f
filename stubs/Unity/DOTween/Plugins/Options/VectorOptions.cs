// Stand-in for DOTween's VectorOptions (the tween library is not here).
namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions
    {
    }
}
