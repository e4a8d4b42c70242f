// Stand-in for DOTween's PathOptions (the tween library is not here).
namespace DG.Tweening.Plugins.Options
{
    public struct PathOptions
    {
    }
}
