using System;
using DG.Tweening;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Animation settings of the Tween component.
    /// </summary>
    [Serializable]
    public class TweenData
    {
        public LoopType LoopType = LoopType.Restart;

        /// <summary>
        /// Easing curve.
        /// </summary>
        public Ease DoTweenType = Ease.Linear;

        /// <summary>
        /// Duration of each leg (seconds).
        /// </summary>
        public float Time = 0.3f;

        public Vector3 From = Vector3.one;

        public Vector3 To = Vector3.one;

        /// <summary>
        /// Number of legs (with Yoyo every other leg runs back)
        /// </summary>
        public int TweenCount = 1;

        /// <summary>
        /// Whether it is playing.
        /// </summary>
        public bool IsActing { get; internal set; }
    }
}
