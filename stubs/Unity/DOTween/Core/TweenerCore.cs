// Stand-in for DOTween's TweenerCore (the tween library is not here): getter/setter tween; the start value is read on its first update.
using System;

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        public DOGetter<T1> getter;

        /// Start value -> function that sets the value by ease ratio (0..1).
        private readonly Func<T1, Action<float>> plugin;
        private Action<float> apply;

        internal TweenerCore(object target, DOGetter<T1> getter, float duration, Func<T1, Action<float>> plugin)
        {
            this.target = target;
            this.getter = getter;
            this.duration = duration;
            this.plugin = plugin;
            TweenManager.Add(this);
        }

        internal override void Startup()
        {
            this.apply = this.plugin(this.getter());
        }

        internal override void ApplyLoop(int loop, float pos)
        {
            this.apply(this.EasedRatio(loop, pos));
        }
    }
}
