using System;
using DG.Tweening;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Tween base class; DoValueActing tweens a float from -> to and hands each value to onValue.
    /// </summary>
    public class TweenBase : MonoBehaviour
    {
        /// <summary>
        /// loops: 0 or 1 = once, -1 = forever.
        /// </summary>
        public static void DoValueActing(Action<float> onValue, float from, float to, float time, Ease ease, int loops = 0)
        {
            float value = from;
            onValue(value);
            var tweener = DOTween.To(() => value, (float v) =>
            {
                value = v;
                onValue(v);
            }, to, time).SetEase(ease);
            if (loops != 0 && loops != 1)
            {
                tweener.SetLoops(loops, LoopType.Restart);
            }
        }
    }
}
