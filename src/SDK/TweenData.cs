using System;
using DG.Tweening;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Tween 组件的动画参数
    /// </summary>
    [Serializable]
    public class TweenData
    {
        public LoopType LoopType = LoopType.Restart;

        /// <summary>
        /// 曲线
        /// </summary>
        public Ease DoTweenType = Ease.Linear;

        /// <summary>
        /// 每段时长 (秒)
        /// </summary>
        public float Time = 0.3f;

        public Vector3 From = Vector3.one;

        public Vector3 To = Vector3.one;

        /// <summary>
        /// 段数 (with Yoyo every other leg runs back)
        /// </summary>
        public int TweenCount = 1;

        /// <summary>
        /// 播放中
        /// </summary>
        public bool IsActing { get; internal set; }
    }
}
