using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// One clickable character cell of the challenge board (the twin of IdiomWordElementView, on the
    /// same prefab, without the beginner guide and the barrier tool); Index is its position in Data.
    /// </summary>
    public class IdiomTiaoZhanWordElementView : AutoInjectUI
    {
        #region 字段

        [AutoUIInject(true)]
        public EventTriggerListener Click;
        /// <summary>
        /// Animation.
        /// </summary>
        [AutoUIInject("Tween")]
        public RectTransform TweenRectTransform;
        [AutoUIInject("Tween")]
        public com.bribevex.SDK.Tween Tween;
        /// <summary>
        /// Background.
        /// </summary>
        [AutoUIInject("Tween/BG")]
        public Image BG;
        [AutoUIInject("Tween/Barrier")]
        public Image Barrier;
        [AutoUIInject("Tween/Word")]
        public Text Word;

        /// <summary>
        /// Idiom data.
        /// </summary>
        public IdiomData Data;

        /// <summary>
        /// Idiom character.
        /// </summary>
        public IdiomWord IdiomWord;

        /// <summary>
        /// Index.
        /// </summary>
        public int Index;

        /// <summary>
        /// Parent object.
        /// </summary>
        private IdiomTiaoZhanMainUIView _view;

        /// <summary>
        /// The option tile filled in.
        /// </summary>
        public IdiomTiaoZhanAnswerElementView IdiomAnswerView;

        public enum TweenType
        {
            Right,
            Error,
        }

        #endregion

        #region 方法

        #region 继承

        protected override void OnRegister()
        {
            base.OnRegister();
            // Only blank answer cells (and barrier cells not yet cleared) take clicks; fixed
            // characters ignore them.
            ViewEventTriggerActions.Add(Click, () =>
            {
                if (Data.IsAnswer(Index) || (Data.IsBarrier(Index) && !this.IdiomWord.IsIgnoreBarrier))
                {
                    // Completed and hinted cells are locked.
                    if (this.IdiomWord.IsDone || this.IdiomWord.IsHint)
                    {
                        return;
                    }
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Word);
                    // Clicking a filled cell returns its tile to the pool before selecting it.
                    if (this.IdiomWord.IsSignWord)
                    {
                        CancelSign(true);
                    }
                    SetSelected();
                }
            });
        }

        #endregion

        #region 对外方法

        public void Init(IdiomTiaoZhanMainUIView view, int index, IdiomData data, IdiomWord word)
        {
            this._view = view;
            this.Index = index;
            this.Data = data;
            this.IdiomWord = word;
            Reset();
        }

        /// <summary>
        /// Sets the displayed character.
        /// </summary>
        /// <param name="idiomWordState">State.</param>
        public void SetWord(IdiomWordState idiomWordState, bool isTween = false, bool isHint = false)
        {
            switch (idiomWordState)
            {
                case IdiomWordState.Empty:
                    {
                        Word.enabled = false;
                        RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_Kong, false);
                    }
                    break;
                case IdiomWordState.Exist:
                    {
                        Word.enabled = true;
                        RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_GuDing, false);
                        Word.color = Color.black;
                        if (isTween)
                        {
                            PlayTween(TweenType.Error);
                        }
                    }
                    break;
                case IdiomWordState.Sign:
                    {
                        if (!this.IdiomWord.IsDone)
                        {
                            Word.enabled = true;
                            RSpriteLoader.SetSprite(BG, isHint ? SpriteId.Panel_ChengYu_TiShi : SpriteId.Panel_ChengYu_TianCi, false);
                            Word.color = Color.black;
                        }
                    }
                    break;
                case IdiomWordState.Answer:
                    {
                        Word.enabled = true;
                        RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_ZhengQue, false);
                        Word.color = Color.white;
                        if (isTween)
                        {
                            PlayTween(TweenType.Right);
                        }
                    }
                    break;
                case IdiomWordState.Error:
                    {
                        if (!this.IdiomWord.IsDone && !this.IdiomWord.IsHint)
                        {
                            Word.enabled = true;
                            RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_XuanZe, false);
                            Word.color = Color.red;
                            if (isTween)
                            {
                                PlayTween(TweenType.Error);
                            }
                        }
                    }
                    break;
                case IdiomWordState.Reset:
                    {
                        // Undoes the error look of a full wrong board: a filled cell shows its tile
                        // again, an empty blank goes back to empty, a fixed character to fixed.
                        if (this.IdiomWord.IsSignWord)
                        {
                            SetWord(IdiomWordState.Sign, false, this.IdiomWord.IsHint);
                        }
                        else
                        {
                            SetWord(Data.IsAnswer(Index) ? IdiomWordState.Empty : IdiomWordState.Exist);
                        }
                    }
                    return;
            }

            LanguageManager.SetText(Word, IdiomWord.IsSignWord ? this.IdiomWord.SignWord : this.IdiomWord.Word);
        }

        /// <summary>
        /// Plays the animation.
        /// </summary>
        public void PlayTween(TweenType tween)
        {
            switch (tween)
            {
                // Shake: 5 legs of 0.05s yoyo between 3 units left and the rest position.
                case TweenType.Error:
                    {
                        Tween.ActingType = ActingType.RectPosition;
                        Tween.TweenData.Time = 0.05f;
                        Tween.TweenData.From = TweenRectTransform.anchoredPosition - new Vector2(3, 0);
                        Tween.TweenData.To = TweenRectTransform.anchoredPosition;
                        Tween.TweenData.TweenCount = 5;
                        Tween.TweenData.LoopType = DG.Tweening.LoopType.Yoyo;
                        Tween.TweenData.DoTweenType = DG.Tweening.Ease.OutSine;
                    }
                    break;
                case TweenType.Right:
                    {
                        //Scale up and back
                        Tween.ActingType = ActingType.Scale;
                        Tween.TweenData.Time = 0.1f;
                        Tween.TweenData.From = Vector4.one;
                        Tween.TweenData.To = new Vector2(1.1f, 1.2f);
                        Tween.TweenData.TweenCount = 2;
                        Tween.TweenData.LoopType = DG.Tweening.LoopType.Yoyo;
                        Tween.TweenData.DoTweenType = DG.Tweening.Ease.OutSine;
                    }
                    break;
            }
            Tween.PerformActing();
        }

        /// <summary>
        /// Makes this the selected cell.
        /// </summary>
        public void SetSelected()
        {
            _view.SelectedIndex = Index;
            _view.Selected.SetParent(RectTransform.transform);
            _view.Selected.anchoredPosition = Vector3.zero;
            GameObjectHelper.SetActiveSilent(_view.Selected.gameObject, true);
        }

        /// <summary>
        /// Sets the answer.
        /// </summary>
        public void SetAnswer(IdiomTiaoZhanAnswerElementView idiomAnswerView, bool isHint)
        {
            // A tile already in this cell goes back to the pool before being replaced.
            if (this.IdiomAnswerView != null)
            {
                IdiomAnswerView.Show();
            }
            this.IdiomAnswerView = idiomAnswerView;

            this.IdiomWord.SignWord = IdiomAnswerView.IdiomWord.Word;
            SetWord(IdiomWordState.Sign, false, isHint);
        }

        /// <summary>
        /// Clears the mark; isShow false drops the tile without returning it to the pool.
        /// </summary>
        public void CancelSign(bool isShow)
        {
            this.IdiomWord.CancelSign();
            SetWord(IdiomWordState.Empty);
            if (isShow && this.IdiomAnswerView != null)
            {
                this.IdiomAnswerView.Show();
            }
            this.IdiomAnswerView = null;
        }

        public void Reset()
        {
            this.IdiomWord.Reset();
            // A given character counts as done from the start: the board is judged only when full
            // (IsAllRight wants every cell done or right), and the error look, ResetWord and
            // TiaoZhanRestart then touch only the blanks.
            if (!Data.IsAnswer(Index))
            {
                this.IdiomWord.Done(true);
            }
            SetWord(Data.IsAnswer(Index) ? IdiomWordState.Empty : IdiomWordState.Exist);
            // Answer blanks stay hidden, fixed characters show.
            Word.enabled = !Data.IsAnswer(Index);
            Barrier.enabled = Data.IsBarrier(Index);
            this.IdiomAnswerView = null;
        }

        #endregion

        #endregion
    }
}
