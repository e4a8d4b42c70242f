// Stand-in for DOTween's TweenManager (the tween library is not here): runs the live tweens once a frame from UnityEngine.Engine.Updating.
using System;
using System.Collections.Generic;

namespace DG.Tweening.Core
{
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        private static bool hooked;

        internal static void Add(Tween tween)
        {
            tweens.Add(tween);
            if (!hooked)
            {
                hooked = true;
                UnityEngine.Engine.Updating += Update;
            }
        }

        /// 新建的 tween 下一帧开始走
        private static void Update(float deltaTime)
        {
            Tween[] current = tweens.ToArray();
            foreach (Tween tween in current)
            {
                if (!tween.isActive || tween.isSequenced)
                {
                    tweens.Remove(tween);
                    continue;
                }
                if (!tween.isPlaying)
                {
                    continue;
                }
                if (tween.IsTargetGone())
                {
                    // 目标已销毁: 停下, 不回调
                    tween.isActive = false;
                    tweens.Remove(tween);
                    continue;
                }
                try
                {
                    tween.Update(deltaTime);
                }
                catch (Exception e)
                {
                    // 和 DOTween 的安全模式一样: 记下错误, 停掉这个 tween, 其他照常
                    tween.isActive = false;
                    UnityEngine.Debug.LogException(e);
                }
            }
        }
    }
}
