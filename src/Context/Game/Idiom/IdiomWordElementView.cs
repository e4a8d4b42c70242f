/*
 * One character cell of the fill-in-the-blank idiom board. Init binds it to the board view, its
 * index, the shared IdiomData and its IdiomWord, then Reset draws it as a blank answer slot or a
 * fixed character and flags barrier cells. A click on a blank cell or an uncleared barrier that is
 * neither done nor hinted empties any placed character and moves the board's shared selection
 * frame onto it. SetAnswer places an answer tile's character in the cell. SetWord redraws the
 * background, colour and text for each IdiomWordState, with an optional shake or pulse.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using ManagerMediator = com.bribevex.Common.ManagerMediator;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomWordElementView : AutoInjectUI
    {
        #region 字段

        [AutoUIInject(true)]
        public EventTriggerListener Click;
        /// <summary>
        /// 动画
        /// </summary>
        [AutoUIInject("Tween")]
        public RectTransform TweenRectTransform;
        /// <summary>
        /// Both fields come from the Tween node. TweenRectTransform supplies the anchored position
        /// the shake is built from, and Tween runs the animation.
        /// </summary>
        [AutoUIInject("Tween")]
        public com.bribevex.SDK.Tween Tween;
        /// <summary>
        /// 背景
        /// </summary>
        [AutoUIInject("Tween/BG")]
        public Image BG;
        [AutoUIInject("Tween/Barrier")]
        public Image Barrier;
        [AutoUIInject("Tween/Word")]
        public Text Word;

        /// <summary>
        /// 成语数据
        /// </summary>
        public IdiomData Data;

        /// <summary>
        /// 成语字
        /// </summary>
        public IdiomWord IdiomWord;
        
        /// <summary>
        /// 索引
        /// </summary>
        public int Index;

        /// <summary>
        /// 父物体
        /// </summary>
        private IdiomFillInTheBlankUIView _view;

        /// <summary>
        /// 填进来的选项
        /// </summary>
        public IdiomAnswerElementView IdiomAnswerView;

        public enum TweenType
        {
            Right,
            Error,
            Barrier
        }

        #endregion

        #region 方法

        #region 继承

        protected override void OnRegister()
        {
            base.OnRegister();
            // The click check reduces to: the cell is a blank to fill, or a barrier not yet
            // cleared. A fixed character, or a non-answer barrier already cleared by ClearBarrier,
            // ignores the click.
            ViewEventTriggerActions.Add(Click, () =>
            {
                // Every click first calls SetBeginnerGuid with -1 and false, before the cell is
                // checked.
                _view.SetBeginnerGuid(-1, false, Vector2.zero);
                LogManager.LogWarning("index==",Index);
                //判断
                if (Data.IsAnswer(Index) || (Data.IsBarrier(Index) && !(Data.IsBarrier(Index) && this.IdiomWord.IsIgnoreBarrier)))
                {
                    if (this.IdiomWord.IsDone || this.IdiomWord.IsHint)
                    {
                        //已经是完成或者是提示的就不准点击
                    }
                    else
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Word);
                        // A cell that already holds a placed character is emptied and its tile
                        // shown again before the cell becomes the selection, so reselecting a cell
                        // frees its tile.
                        if (this.IdiomWord.IsSignWord)
                        {
                            //点击取消标记
                            CancelSign(true);
                        }
                        SetSelected();
                    }
                }
            });
        }

        #endregion

        #region 对外方法

        public void Init(IdiomFillInTheBlankUIView view, int index, IdiomData data, IdiomWord word)
        {
            // Must be called before the cell is clicked or drawn, because the click handler,
            // SetWord and Reset read these fields. Init ends with Reset, so rebinding a cell also
            // clears its earlier state.
            this._view = view;
            this.Index = index;
            this.Data = data;
            this.IdiomWord = word;
            Reset();
        }

        /// <summary>
        /// 设置显示的字
        /// </summary>
        /// <param name="idiomWordState">状态</param>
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
                            //错误动画
                            PlayTween(TweenType.Error);
                        }
                    }
                    break;
                case IdiomWordState.Sign:
                    {
                        // Sign is drawn only on cells not yet done, so a solved cell keeps its
                        // answer look. isHint picks the hint background over the filled one.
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
                            //对的动画
                            PlayTween(TweenType.Right);
                        }
                    }
                    break;
                case IdiomWordState.Error:
                    {
                        // Errors are not drawn on cells that are done or hinted.
                        if (!this.IdiomWord.IsDone && !this.IdiomWord.IsHint)
                        {
                            // Guide step 2 appears at this cell only while the saved profile's
                            // first-error flag is false. The flag is set and the record saved at
                            // once.
                            if (!UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Role.BeginnerGuidFirstError)
                            {
                                //第一次错误
                                UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Role.BeginnerGuidFirstError = true;
                                _view.SetBeginnerGuid(2, true, gameObject.transform.position);
                                UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Save();
                            }
                            Word.enabled = true;
                            RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_XuanZe, false);
                            Word.color = Color.red;
                            //错误动画
                            if (isTween)
                            {
                                PlayTween(TweenType.Error);
                            }
                        }
                    }
                    break;
            }

            // The text is set after every state, including Empty where it is hidden. It is the
            // placed SignWord while IsSignWord is true, and otherwise the idiom's own Word.
            LanguageManager.SetText(Word, IdiomWord.IsSignWord ? this.IdiomWord.SignWord : this.IdiomWord.Word);
        }

        /// <summary>
        /// 播动画
        /// </summary>
        /// <param name="tween"></param>
        public void PlayTween(TweenType tween)
        {
            switch (tween)
            {
                case TweenType.Error:
                    {
                        // Error is a sideways shake from 3 units left of the current anchored
                        // position back to it, 0.05 s per step, with TweenCount 5 and Yoyo
                        // looping.
                        Tween.ActingType = com.bribevex.SDK.ActingType.RectPosition;
                        Tween.TweenData.Time = 0.05f;
                        Tween.TweenData.From = TweenRectTransform.anchoredPosition - new Vector2(3, 0);
                        Tween.TweenData.To = TweenRectTransform.anchoredPosition + new Vector2(0, 0);

                        Tween.TweenData.TweenCount = 5;
                        Tween.TweenData.LoopType = DG.Tweening.LoopType.Yoyo;
                        Tween.TweenData.DoTweenType = DG.Tweening.Ease.OutSine;
                    }
                    break;
                case TweenType.Right:
                    {
                        //放大缩小
                        Tween.ActingType = ActingType.Scale;
                        // Right is a scale pulse from 1 to (1.1, 1.2), 0.1 s per step, with
                        // TweenCount 2 and Yoyo looping.
                        Tween.TweenData.Time = 0.1f;
                        Tween.TweenData.From = Vector4.one;
                        Tween.TweenData.To = new Vector2(1.1f, 1.2f);

                        Tween.TweenData.TweenCount = 2;
                        Tween.TweenData.LoopType = DG.Tweening.LoopType.Yoyo;
                        Tween.TweenData.DoTweenType = DG.Tweening.Ease.OutSine;
                    }
                    break;

                // Barrier, and any other value, changes no settings, so PerformActing runs with
                // the last configured data.
                case TweenType.Barrier:
                    break;
                default:
                    break;
            }
            Tween.PerformActing();
        }

        /// <summary>
        /// 设置当前选中的
        /// </summary>
        public void SetSelected()
        {
            // The board has one shared selection frame. It is reparented under this cell and
            // placed at zero to centre it here, and this cell's index is recorded as the board's
            // SelectedIndex.
            _view.SelectedIndex = Index;
            _view.Selected.SetParent(RectTransform.transform);
            _view.Selected.anchoredPosition = Vector3.zero;
            GameObjectHelper.SetActiveSilent(_view.Selected.gameObject, true);
        }

        /// <summary>
        /// 设置答案
        /// </summary>
        /// <param name="idiomAnswerView"></param>
        public void SetAnswer(IdiomAnswerElementView idiomAnswerView, bool isHint = false)
        {
            // If the cell already held a tile, that tile is shown again before being replaced, so
            // the replaced character returns to view.
            if (this.IdiomAnswerView != null)
            {
                IdiomAnswerView.Show();
            }
            this.IdiomAnswerView = idiomAnswerView;

            // The cell's SignWord takes the tile's character, and the Sign state then draws it.
            this.IdiomWord.SignWord = IdiomAnswerView.IdiomWord.Word;
            SetWord(IdiomWordState.Sign, false, isHint);
        }

        /// <summary>
        /// 取消标记
        /// </summary>
        /// <param name="isShow"></param>
        public void CancelSign(bool isShow)
        {
            this.IdiomWord.CancelSign();
            SetWord(IdiomWordState.Empty);
            // With isShow false the tile stays hidden, but the link to it is dropped either way.
            if (isShow)
            {
                this.IdiomAnswerView.Show();
            }
            this.IdiomAnswerView = null;
        }

        public void Reset()
        {
            this.IdiomWord.Reset();
            // Answer cells start Empty and fixed cells start Exist. Word.enabled is then set again
            // so that text is hidden only on answer cells.
            SetWord(Data.IsAnswer(Index) ? IdiomWordState.Empty : IdiomWordState.Exist);
            Word.enabled = !Data.IsAnswer(Index);

            var isBarrier= Data.IsBarrier(Index);
            // The overlay follows the data on every Reset, so a barrier cleared earlier shows
            // again when the cell is reset.
            Barrier.enabled = Data.IsBarrier(Index);
            this.IdiomAnswerView = null;
            // Guide step 1 appears at the first barrier cell met while the saved profile's
            // first-barrier flag is false. The flag is saved immediately.
            if (isBarrier && !UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Role.BeginnerGuidFirstDeblocking)
            {
                //第一次出现障碍字
                UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Role.BeginnerGuidFirstDeblocking = true;
                _view.SetBeginnerGuid(1, true, gameObject.transform.position);
                UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Save();
            }
        }

        /// <summary>
        /// 消除障碍
        /// </summary>
        public void ClearBarrier()
        {
            // A smoke puff is opened on the tween node with an empty completion callback. The
            // overlay hides at once without waiting for it.
            ManagerMediator.UIDynamicEffectManager.Open(SDK.UI.UIDynamicEffectName.SmokePuff, Tween.transform).Play((GameObject viewGameObject) =>
            {
               
            });

            Barrier.enabled = false;
            // The click check reads IsIgnoreBarrier, so from here on a barrier that is not also an
            // answer cell stops accepting clicks.
            this.IdiomWord.IsIgnoreBarrier = true;
        }
        #endregion

        #endregion
    }
}
