// Stand-in for DOTween's DOTween entry class (the tween library is not here): generic tweens, sequences, kill all.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(null, getter, setter, endValue, duration, new FloatOptions(),
                start => ratio => setter(start + (endValue - start) * ratio));
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static int KillAll(bool complete = false)
        {
            return TweenManager.KillAll(complete);
        }
    }
}
