// Stand-in for DOTween's QuaternionOptions (the tween library is not here).
namespace DG.Tweening.Plugins.Options
{
    public struct QuaternionOptions
    {
    }
}
