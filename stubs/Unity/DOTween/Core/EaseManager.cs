// Stand-in for DOTween's EaseManager (the tween library is not here): the easing curves (Robert Penner's equations, as DOTween uses).
using System;

namespace DG.Tweening.Core
{
    internal static class EaseManager
    {
        private const float Overshoot = 1.70158f;

        /// t: time ratio 0..1; returns 0..1 (Back overshoots).
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InCubic:
                    return t * t * t;
                case Ease.InBack:
                    return t * t * ((Overshoot + 1f) * t - Overshoot);
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * ((Overshoot + 1f) * t + Overshoot) + 1f;
                default:
                    // OutQuad: DOTween's default curve
                    return -t * (t - 2f);
            }
        }
    }
}
