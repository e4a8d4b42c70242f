// Stand-in for DOTween's FloatOptions (the tween library is not here).
namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
    }
}
