// Stand-in for DOTween's DOTween entry class (the tween library is not here): generic tweens and sequences.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(null, getter, duration,
                start => ratio => setter(start + (endValue - start) * ratio));
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }
}
