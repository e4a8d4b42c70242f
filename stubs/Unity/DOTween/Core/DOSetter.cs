// Stand-in for DOTween's DOSetter (the tween library is not here).
namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}
