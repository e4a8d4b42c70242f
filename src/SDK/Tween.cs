using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Tween component: plays TweenData on this object's ActingType property (From -> To, or To -> From
    /// reversed) and invokes OnStop when it finishes.
    /// </summary>
    public class Tween : TweenBase
    {
        #region 字段

        public ActingType ActingType = ActingType.Scale;

        public TweenData TweenData = new TweenData();

        /// <summary>
        /// Playback finished (not on KillActing)
        /// </summary>
        public UnityEvent OnStop = new UnityEvent();

        private DG.Tweening.Tween _tween;

        #endregion

        #region 方法

        public void PerformActing()
        {
            this.Play(this.TweenData.From, this.TweenData.To);
        }

        public void PerformReverseActing()
        {
            this.Play(this.TweenData.To, this.TweenData.From);
        }

        public void KillActing()
        {
            if (this._tween != null)
            {
                this._tween.Kill();
                this._tween = null;
            }
            this.TweenData.IsActing = false;
        }

        private void OnDestroy()
        {
            this.KillActing();
        }

        private void Play(Vector3 from, Vector3 to)
        {
            this.KillActing();
            ActingType actingType = this.ActingType;
            this.Apply(actingType, from);
            this.TweenData.IsActing = true;
            float progress = 0;
            var tweener = DOTween.To(() => progress, (float value) =>
            {
                progress = value;
                if (this != null)
                {
                    this.Apply(actingType, Vector3.LerpUnclamped(from, to, value));
                }
            }, 1f, this.TweenData.Time).SetEase(this.TweenData.DoTweenType);
            if (this.TweenData.TweenCount > 1)
            {
                tweener.SetLoops(this.TweenData.TweenCount, this.TweenData.LoopType);
            }
            tweener.OnComplete(() =>
            {
                this._tween = null;
                this.TweenData.IsActing = false;
                this.OnStop.Invoke();
            });
            this._tween = tweener;
        }

        private void Apply(ActingType actingType, Vector3 value)
        {
            switch (actingType)
            {
                case ActingType.Position:
                    this.transform.localPosition = value;
                    break;
                case ActingType.RectPosition:
                    ((RectTransform)this.transform).anchoredPosition = value;
                    break;
                case ActingType.Scale:
                    // UI: z keeps its scale
                    this.transform.localScale = new Vector3(value.x, value.y, this.transform.localScale.z);
                    break;
                case ActingType.Alpha:
                    Graphic graphic = this.GetComponent<Graphic>();
                    if (graphic != null)
                    {
                        Color color = graphic.color;
                        graphic.color = new Color(color.r, color.g, color.b, value.x);
                    }
                    break;
            }
        }

        #endregion
    }
}
