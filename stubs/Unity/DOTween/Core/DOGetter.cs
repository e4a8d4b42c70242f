// Stand-in for DOTween's DOGetter (the tween library is not here).
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
}
