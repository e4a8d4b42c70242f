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

        /// A new tween starts moving on the next frame.
        private static void Update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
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
                    // Target destroyed: stop, no callbacks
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
                    // As in DOTween's safe mode: log the error, stop this tween, the others go on
                    tween.isActive = false;
                    UnityEngine.Debug.LogException(e);
                }
            }
        }
    }
}
