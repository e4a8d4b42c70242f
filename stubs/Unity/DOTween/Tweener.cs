// Stand-in for DOTween's Tweener (the tween library is not here): a tween of one value.
namespace DG.Tweening
{
    public abstract class Tweener : Tween
    {
    }
}
