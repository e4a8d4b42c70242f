// Stand-in for DOTween's Tween (the tween library is not here): timing, loops, easing and callbacks on the engine's simulated clock.
using DG.Tweening.Core;

namespace DG.Tweening
{
    public abstract class Tween
    {
        private const float Epsilon = 0.0001f;

        internal object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool autoKill = true;

        internal bool isActive = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool isSequenced;
        internal bool startupDone;

        /// Time elapsed after the delay (across all loops).
        internal float elapsed;
        private float elapsedDelay;

        /// Delay plus all loops (an infinite loop counts once in a sequence).
        internal float FullDuration
        {
            get { return this.delay + this.duration * (this.loops < 0 ? 1 : this.loops); }
        }

        /// Reads the start values on first play.
        internal abstract void Startup();

        /// Sets the value at pos seconds (0..duration) of loop number loop.
        internal abstract void ApplyLoop(int loop, float pos);

        internal virtual bool IsTargetGone()
        {
            UnityEngine.Object unityTarget = this.target as UnityEngine.Object;
            return !ReferenceEquals(unityTarget, null) && unityTarget == null;
        }

        /// Per frame (standalone tweens).
        internal void Update(float deltaTime)
        {
            if (this.elapsedDelay < this.delay)
            {
                this.elapsedDelay += deltaTime;
                if (this.elapsedDelay < this.delay)
                {
                    return;
                }
                deltaTime = this.elapsedDelay - this.delay;
            }
            this.elapsed += deltaTime;
            if (this.Goto(this.elapsed))
            {
                this.Complete();
            }
        }

        /// Jumps to time seconds after the delay; returns whether all loops are done.
        internal bool Goto(float time)
        {
            if (!this.startupDone)
            {
                this.startupDone = true;
                this.Startup();
            }
            bool finished = this.loops >= 0 && time >= this.duration * this.loops - Epsilon;
            int loop;
            float pos;
            if (finished)
            {
                loop = System.Math.Max(this.loops, 1) - 1;
                pos = this.duration;
            }
            else if (this.duration <= 0f)
            {
                loop = 0;
                pos = 0f;
            }
            else
            {
                loop = (int)(time / this.duration);
                pos = time - loop * this.duration;
            }
            this.ApplyLoop(loop, pos);
            return finished;
        }

        internal float EasedRatio(int loop, float pos)
        {
            if (this.loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                pos = this.duration - pos;
            }
            float ratio = this.duration > 0f ? pos / this.duration : 1f;
            return EaseManager.Evaluate(this.easeType, ratio);
        }

        internal void Complete()
        {
            if (this.isComplete)
            {
                return;
            }
            this.isComplete = true;
            this.isPlaying = false;
            if (this.autoKill)
            {
                this.isActive = false;
            }
            if (this.onComplete != null)
            {
                this.onComplete();
            }
        }

        /// complete: first jumps to the end and fires OnComplete.
        internal void KillTween(bool complete)
        {
            if (!this.isActive)
            {
                return;
            }
            if (complete && !this.isComplete)
            {
                if (this.loops >= 0)
                {
                    this.Goto(this.duration * this.loops);
                }
                this.Complete();
            }
            this.isActive = false;
            this.isPlaying = false;
        }
    }
}
