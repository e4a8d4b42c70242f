// Stand-in for DOTween's Sequence (the tween library is not here): tweens and intervals laid out on one timeline.
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    /// <summary>
    /// Lays child tweens on one timeline. Insert marks each child sequenced, which drops it from
    /// the manager's own per-frame updates, and stretches the duration to cover its start plus full
    /// length. Each frame the eased loop position becomes a timeline time, and MoveTo drives every
    /// child whose span overlaps the move: in insertion order going forward, in reverse going back.
    /// A child's OnComplete fires once, on first finishing forward. A change of loop first runs to
    /// the previous loop's end.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> tweens = new List<Tween>();
        private readonly List<float> starts = new List<float>();

        /// Start time of the last Append/Join (used by Join).
        internal float LastStart { get; private set; }

        /// Current timeline position, and the last loop index.
        private float timeline;
        private int lastLoop;

        internal Sequence()
        {
            this.easeType = Ease.Linear;
            TweenManager.Add(this);
        }

        internal void Insert(float start, Tween tween)
        {
            tween.isSequenced = true;
            this.tweens.Add(tween);
            this.starts.Add(start);
            this.LastStart = start;
            this.duration = System.Math.Max(this.duration, start + tween.FullDuration);
        }

        internal void AddInterval(float interval)
        {
            this.duration += interval;
        }

        internal override bool IsTargetGone()
        {
            foreach (Tween tween in this.tweens)
            {
                if (tween.IsTargetGone())
                {
                    return true;
                }
            }
            return false;
        }

        internal override void Startup()
        {
            this.timeline = 0f;
            this.lastLoop = 0;
        }

        internal override void ApplyLoop(int loop, float pos)
        {
            if (loop != this.lastLoop)
            {
                // First run to the end of the previous loop; Restart then rewinds to the start (child tweens back to their start values)
                bool wasBackward = this.loopType == LoopType.Yoyo && this.lastLoop % 2 == 1;
                this.MoveTo(wasBackward ? 0f : this.duration);
                if (this.loopType == LoopType.Restart)
                {
                    this.MoveTo(0f);
                }
                this.lastLoop = loop;
            }
            this.MoveTo(this.EasedRatio(loop, pos) * this.duration);
        }

        /// Moves from the current position to to: child tweens passed set their values in travel order.
        private void MoveTo(float to)
        {
            float from = this.timeline;
            this.timeline = to;
            if (to >= from)
            {
                for (int i = 0; i < this.tweens.Count; i++)
                {
                    float start = this.starts[i];
                    if (start <= to && start + this.tweens[i].FullDuration >= from)
                    {
                        this.GotoChild(this.tweens[i], to - start, true);
                    }
                }
            }
            else
            {
                for (int i = this.tweens.Count - 1; i >= 0; i--)
                {
                    float start = this.starts[i];
                    if (this.tweens[i].startupDone && start <= from && start + this.tweens[i].FullDuration >= to)
                    {
                        this.GotoChild(this.tweens[i], to - start, false);
                    }
                }
            }
        }

        private void GotoChild(Tween tween, float local, bool forward)
        {
            float time = local - tween.delay;
            if (time < 0f)
            {
                if (!tween.startupDone)
                {
                    return;
                }
                time = 0f;
            }
            bool finished = tween.Goto(System.Math.Min(time, tween.FullDuration - tween.delay));
            if (!forward)
            {
                tween.isComplete = false;
            }
            else if (finished && !tween.isComplete)
            {
                tween.isComplete = true;
                if (tween.onComplete != null)
                {
                    tween.onComplete();
                }
            }
        }
    }
}
