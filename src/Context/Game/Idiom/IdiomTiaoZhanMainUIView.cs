/*
 * Runs one level of the TiaoZhan grid. On show it starts the TiaoZhanTime timer, asks the activity
 * for the current level, and in a coroutine builds or reuses word tiles for the grid and answer
 * tiles for the tray. Each placed answer calls CheckIdiom, which either picks the next blank or,
 * once the grid is full, plays the pass sequence or marks errors. Hints spend TiaoZhanTiShiTimes
 * or fall back to a reward video. Passing a level saves the time, advances the level and opens the
 * success panel.
 */
using com.bribevex.SDK.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.Common;
using com.bribevex.ChannelSDK;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomTiaoZhanMainUIView : IdiomBaseUIView
    {
        [AutoUIInject("Quit")]
        public EventTriggerListener Quit;

        [AutoUIInject("Time")]
        public Text Time;

        [AutoUIInject("Panel/Hint")]
        public EventTriggerListener Hint;

        [AutoUIInject("Panel/Hint/Count/Value")]
        public Text HintCount;

        [AutoUIInject("Panel/Hint/Video")]
        public GameObject HintVideo;

        [AutoUIInject("Panel/FillInTheBlankParent/FillInTheBlank")]
        public RectTransform FillInTheBlank;

        [AutoUIInject("Panel/Answars")]
        public RectTransform Answars;

        [AutoUIInject("Panel/FillInTheBlankParent/FillInTheBlank/Selected")]
        public RectTransform Selected;

        [AutoUIInject("Panel/Reset")]
        public EventTriggerListener ResetTiaoZhan;

        /// <summary>
        /// Tile pools reused across levels: entries beyond the current level's counts are hidden,
        /// not destroyed. Word views are indexed by grid word index once Init sorts them, and
        /// answer views by position in Data.Answers.
        /// </summary>
        public List<IdiomTiaoZhanWordElementView> IdiomWordElementViews = new List<IdiomTiaoZhanWordElementView>();
        public List<IdiomTiaoZhanAnswerElementView> IdiomAnswerElementViews = new List<IdiomTiaoZhanAnswerElementView>();

        public int SelectedIndex;
        /// <summary>
        /// The blank that answers go into. It logs and returns null when SelectedIndex falls
        /// outside the loaded word views, as while they are still loading.
        /// </summary>
        public IdiomTiaoZhanWordElementView SelectedIdiomWord
        {
            get
            {
                if (SelectedIndex < 0 || SelectedIndex >= IdiomWordElementViews.Count)
                {
                    LogManager.LogError("IdiomWordElementViews don`t index:", SelectedIndex);
                    return null;
                }

                return IdiomWordElementViews[SelectedIndex];
            }
        }

        /// <summary>
        /// The level being shown. It is null until Init reads it from the activity, and PlayRight's
        /// end action sets it back to null so the next Init loads a new level.
        /// </summary>
        public IdiomData Data;

        /// <summary>
        /// Set by PlayRight and cleared by Init; it makes SetSelected and PlayRight do nothing
        /// after a pass, so the pass sequence runs once per level.
        /// </summary>
        bool _isSuccess;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            Refresh();

            Model.IdiomActivity.IsActivityBackOpen = false;
            InitTiaoZhanTime();

            Model.IdiomActivity.CurrentLevel(() =>
            {
                // Init starts only in CurrentLevel's callback, through the static coroutine runner
                // rather than this view.
                ContextEntranceUtils.StaticStartCoroutine(Init());
            });
            Model.IdiomActivity.PreTiaoZhanTime = ManagerMediator.SystemTimeManager.ServerTime;
            // The selection marker stays hidden until Init keeps a level still in Data or selects
            // a blank.
            GameObjectHelper.SetActiveSilent(Selected.gameObject, false);

            // Without word masking the banner loads here at once; with it, Init decides per level.
            if (!IdiomSDKManager.canMaskWord)
            {
                LoadBanner();
            }
        }

        protected override void OnHide()
        {
            StopTime();
        }

        /// <summary>
        /// When Data is still set, the level has not been passed, so its tiles are kept and only
        /// the marker is shown again. Otherwise Init loads the current level and positions the
        /// grid. For each word and each answer it loads a new tile asynchronously or re-initialises
        /// a pooled one. It then hides surplus pooled tiles, waits until every load has added its
        /// tile, and selects the first blank.
        /// </summary>
        public IEnumerator Init()
        {
            _isSuccess = false;

            if (Data != null)
            {
                GameObjectHelper.SetActiveSilent(Selected.gameObject, true);
                yield break;
            }

            Data = Model.IdiomActivity.CurrentIdiomData;
            Model.IdiomActivity.IsAllSign = false;

            if (Data == null)
                yield break;

            FillInTheBlank.localScale = Data.Scale;
            FillInTheBlank.anchoredPosition = Data.Position;

            for (int i = 0; i < Data.IdiomWords.Count; i++)
            {
                var word = Data.IdiomWords[i];
                // Copied per iteration because a for loop shares one variable, so each load
                // callback would otherwise see its final value.
                int index = i;

                if (i >= IdiomWordElementViews.Count)
                {
                    RInstancePrefabLoader.Load(PathUtils.IdiomWordElementViewResourcePath, true, FillInTheBlank.transform, (bool ok, UnityEngine.Object go) =>
                        {
                            if (!ok)
                                return;

                            IdiomTiaoZhanWordElementView wordElementView = AutoInjectUI.TouchAutoInjectUI<IdiomTiaoZhanWordElementView>((GameObject)go);

                            IdiomWordElementViews.Add(wordElementView);
                            Singleton<IdiomModel>.Instance.SetIdiomWordPosition(wordElementView.RectTransform, word.Index);
                            wordElementView.Init(this, index, Data, word);
                        });
                }
                else
                {
                    Singleton<IdiomModel>.Instance.SetIdiomWordPosition(IdiomWordElementViews[i].RectTransform, word.Index);

                    IdiomWordElementViews[i].Init(this, index, Data, word);
                    GameObjectHelper.SetActiveSilent(IdiomWordElementViews[i].gameObject, true);
                }
            }

            if (IdiomWordElementViews.Count > Data.IdiomWords.Count)
            {
                for (int i = Data.IdiomWords.Count; i < IdiomWordElementViews.Count; i++)
                {
                    GameObjectHelper.SetActiveSilent(IdiomWordElementViews[i].gameObject, false);
                }
            }

            for (int i = 0; i < Data.Answers.Count; i++)
            {
                // Data.Answers holds word indexes, so answer tile i shows the word at
                // Data.Answers[i]; for example, Answers {5, 2} gives tiles for words 5 and 2, in
                // that order.
                var word = Data.IdiomWords[Data.Answers[i]];
                int index = i;

                if (i >= IdiomAnswerElementViews.Count)
                {
                    RInstancePrefabLoader.Load(PathUtils.IdiomAnswerElementViewResourcePath, true, Answars.transform, (bool ok, UnityEngine.Object go) =>
                    {
                        if (!ok)
                            return;

                        IdiomTiaoZhanAnswerElementView answerElementView = AutoInjectUI.TouchAutoInjectUI<IdiomTiaoZhanAnswerElementView>((GameObject)go);

                        IdiomAnswerElementViews.Add(answerElementView);
                        answerElementView.Init(this, Data, word);
                        Singleton<IdiomModel>.Instance.SetIdiomWordPosition(answerElementView.RectTransform, index, true);
                    });
                }
                else
                {
                    IdiomAnswerElementViews[i].Init(this, Data, word);
                    Singleton<IdiomModel>.Instance.SetIdiomWordPosition(IdiomAnswerElementViews[i].RectTransform, index, true);
                    GameObjectHelper.SetActiveSilent(IdiomAnswerElementViews[i].gameObject, true);
                }
            }

            if (IdiomSDKManager.canShowBanner && IdiomSDKManager.canMaskWord && Data.Answers.Count <= 14)
            {
                LoadBanner();
            }

            if (IdiomAnswerElementViews.Count > Data.Answers.Count)
            {
                for (int i = Data.Answers.Count; i < IdiomAnswerElementViews.Count; i++)
                {
                    GameObjectHelper.SetActiveSilent(IdiomAnswerElementViews[i].gameObject, false);
                }
            }

            yield return new WaitUntil(() =>
            {
                return IdiomWordElementViews.Count >= Data.IdiomWords.Count && IdiomAnswerElementViews.Count >= Data.Answers.Count;
            });
            // Loads can finish out of order: position i must hold the view of word i.
            IdiomWordElementViews.Sort((a, b) => a.Index.CompareTo(b.Index));

            // Selects the first blank through GetNextAnswerIndex; a result of -1 counts the level
            // as passed.
            SetSelected(null);
        }

        /// <summary>
        /// Re-initialises every word tile and answer tile whose word is not done, which marks those
        /// answer tiles unused again, while done words keep their state. It relies on both pools
        /// already holding one tile per word and per answer, as Init ensures.
        /// </summary>
        public void TiaoZhanRestart()
        {
            for (int i = 0; i < Data.IdiomWords.Count; i++)
            {
                var word = Data.IdiomWords[i];

                if (!word.IsDone)
                {
                    Singleton<IdiomModel>.Instance.SetIdiomWordPosition(IdiomWordElementViews[i].RectTransform, word.Index);

                    IdiomWordElementViews[i].Init(this, i, Data, word);
                    GameObjectHelper.SetActiveSilent(IdiomWordElementViews[i].gameObject, true);
                }
            }

            for (int i = 0; i < Data.Answers.Count; i++)
            {
                var word = Data.IdiomWords[Data.Answers[i]];

                if (!word.IsDone)
                {
                    IdiomAnswerElementViews[i].Init(this, Data, word);
                    Singleton<IdiomModel>.Instance.SetIdiomWordPosition(IdiomAnswerElementViews[i].RectTransform, i, true);
                    GameObjectHelper.SetActiveSilent(IdiomAnswerElementViews[i].gameObject, true);
                }
            }
        }

        /// <summary>
        /// Fills the selected blank with its own word. It first looks for an unused answer tile
        /// showing that word and plays it as a hinted answer. Failing that, it takes the tile from
        /// another unfinished blank signed with that word, cancels that sign and moves the tile
        /// into the selected blank, then checks the idioms. Either way one hint is spent and saved.
        /// </summary>
        void ToHint()
        {
            if (Model.IdiomActivity.IsAllFull())
            {
                SetSelected(null);
            }

            bool isFind = false;

            for (int i = 0; i < IdiomAnswerElementViews.Count; i++)
            {
                if (!IdiomAnswerElementViews[i].IdiomWord.IsUsed && IdiomAnswerElementViews[i].IdiomWord.Word.Equals(SelectedIdiomWord.IdiomWord.Word))
                {
                    IdiomAnswerElementViews[i].IdiomWord.Hint(true);
                    // SetAnswer runs CheckIdiom itself, so only the other branch calls it
                    // explicitly.
                    IdiomAnswerElementViews[i].SetAnswer(true);
                    isFind = true;
                    break;
                }
            }

            if (!isFind)
            {
                IdiomTiaoZhanAnswerElementView answerElementView = null;

                for (int i = 0; i < IdiomWordElementViews.Count; i++)
                {
                    if (!IdiomWordElementViews[i].IdiomWord.IsDone && IdiomWordElementViews[i].IdiomWord.IsSignWord && IdiomWordElementViews[i].IdiomWord.SignWord.Equals(SelectedIdiomWord.IdiomWord.Word) && IdiomWordElementViews[i].IdiomAnswerView != null)
                    {
                        answerElementView = IdiomWordElementViews[i].IdiomAnswerView;
                        // The tile is released from the other blank, with false passed to
                        // CancelSign, before it fills the selected one.
                        IdiomWordElementViews[i].CancelSign(false);
                        break;
                    }
                }

                if (answerElementView != null)
                {
                    answerElementView.IdiomWord.Hint(true);
                    SelectedIdiomWord.SetAnswer(answerElementView, true);
                }

                CheckIdiom(SelectedIndex);
            }

            // Charged even if no matching tile was found.
            Model.IdiomActivity.TiaoZhanTiShiTimes--;
            Model.IdiomActivity.SaveData();
            Refresh();
        }

        /// <summary>
        /// With hints left, one is spent through ToHint. With none, the level timer pauses and a
        /// reward video plays, and its success restarts the timer and grants the hint.
        /// </summary>
        public void TiaoZhanHintEvent()
        {
            // Nothing is selected while the word views of a new level are still loading.
            if (SelectedIdiomWord == null)
            {
                return;
            }
            ManagerMediator.AudioManager.PlayAudio(AudioId.Hint);

            if (Model.IdiomActivity.TiaoZhanTiShiTimes <= 0)
            {
                // Paused so the video's playing time is not counted; both video callbacks restart
                // it.
                StopTime();

                IdiomSDKManager.ShowVideo(ShowVideoSuccess, ShowVideoFail);
                return;
            }

            ToHint();
        }

        void ShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "tiaoZhanHint");

            // The timer restarts from the TiaoZhanUseTime saved on each tick, so the level time
            // resumes where it paused.
            InitTiaoZhanTime();
            // The video grants the hint that ToHint spends.
            Model.IdiomActivity.TiaoZhanTiShiTimes++;
            ToHint();
        }

        void ShowVideoFail()
        {
            InitTiaoZhanTime();

            LogManager.LogWarning("tiaozhan hint video fail");
        }

        /// <summary>
        /// Shows the count badge while hints remain and the video icon otherwise; for example, 0
        /// hides the count and shows HintVideo.
        /// </summary>
        public void Refresh()
        {
            bool hasHintCount = Model.IdiomActivity.TiaoZhanTiShiTimes > 0;
            GameObjectHelper.SetActiveSilent(HintCount.transform.parent.gameObject, hasHintCount);
            GameObjectHelper.SetActiveSilent(HintVideo.gameObject, !hasHintCount);

            if (hasHintCount)
            {
                LanguageManager.SetText(HintCount, Model.IdiomActivity.TiaoZhanTiShiTimes.ToString());
            }
        }

        /// <summary>
        /// indexs are the cells of an idiom from GetIdiomIndexs, or null. The model returns the
        /// next blank, or -1 when none is open, which triggers PlayRight.
        /// </summary>
        public void SetSelected(List<int> indexs)
        {
            if (_isSuccess)
                return;

            int nextIndex = Model.IdiomActivity.GetNextAnswerIndex(indexs);

            if (nextIndex == -1)
            {
                PlayRight();
                return;
            }

            SelectedIndex = nextIndex;
            SelectedIdiomWord.SetSelected();
        }

        /// <summary>
        /// Asks the model for the horizontal and vertical idioms through the cell, either of which
        /// may be null. On a full grid it counts a pass and plays the pass sequence, or plays the
        /// error sound and marks unfinished tiles. Otherwise it keeps selecting in the horizontal
        /// idiom unless that idiom is done and wrong, then tries the vertical one the same way, and
        /// falls back to any blank.
        /// </summary>
        public void CheckIdiom(int index)
        {
            List<int> horizontalIdioms = Model.IdiomActivity.GetIdiomIndexs(index, true);
            List<int> verticalIdioms = Model.IdiomActivity.GetIdiomIndexs(index, false);

            bool isHorizontalIdiomDone = true;
            bool isHorizontalIdiomRight = true;
            bool isVerticalIdiomDone = true;
            bool isVerticalIdiomRight = true;

            if (horizontalIdioms != null)
            {
                IdiomState idiomState = RefreshIdiomState(horizontalIdioms, true);

                isHorizontalIdiomDone = idiomState.IsDone;
                isHorizontalIdiomRight = idiomState.IsRight;
            }

            if (verticalIdioms != null)
            {
                IdiomState idiomState = RefreshIdiomState(verticalIdioms, false);

                isVerticalIdiomDone = idiomState.IsDone;
                isVerticalIdiomRight = idiomState.IsRight;
            }

            if (Model.IdiomActivity.IsAllFull())
            {
                GameObjectHelper.SetActiveSilent(Selected.gameObject, false);

                if (Model.IdiomActivity.IsAllRight())
                {
                    // TiaoZhanTimes grows by one per fully right grid; the IdiomTiaoZhan panel
                    // shows Finish once it reaches 3.
                    Model.IdiomActivity.TiaoZhanTimes++;
                    PlayRight();
                }
                else
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Error);
                    PlayError();
                }

                return;
            }

            if (horizontalIdioms != null && (!isHorizontalIdiomDone || isHorizontalIdiomRight))
            {
                SetSelected(horizontalIdioms);
                return;
            }

            if (verticalIdioms != null && (!isVerticalIdiomDone || isVerticalIdiomRight))
            {
                SetSelected(verticalIdioms);
                return;
            }

            SetSelected(null);
        }

        public IdiomState RefreshIdiomState(List<int> indexs, bool isHorizontal)
        {
            return Model.IdiomActivity.GetIdiomState(indexs);
        }

        /// <summary>
        /// Registers the TiaoZhanTime tick callback starting from the saved TiaoZhanUseTime. Each
        /// tick shows the time as hours, minutes and seconds and saves it, so leaving the panel
        /// keeps the elapsed time.
        /// </summary>
        void InitTiaoZhanTime()
        {
            Singleton<TimerTimeManager>.Instance.AddEveryDelegateToTimeCalc("TiaoZhanTime", Model.IdiomActivity.TiaoZhanUseTime, (int pTime) =>
                {
                    Time.text = SystemTimeManager.GetTimeHourMinuteSecondFormat(pTime);
                    Model.IdiomActivity.TiaoZhanUseTime = pTime;
                    Model.IdiomActivity.SaveData();
                });
        }

        void StopTime()
        {
            Singleton<TimerTimeManager>.Instance.RemoveFromTimeCalc("TiaoZhanTime");
        }

        /// <summary>
        /// Reveals the answer words group by group from the top-left and blocks UI input. It copies
        /// the elapsed time for display, advances and resets the level state, and after 0.7 s opens
        /// the success panel with the finished Data and unblocks input.
        /// </summary>
        void PlayRight()
        {
            if (_isSuccess)
                return;

            Model.IdiomActivity.IsAllSign = false;
            _isSuccess = true;

            var groupName = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.GroupId).ToString();

            List<List<int>> indexsList = Model.IdiomActivity.GetSortIndexsLeftUpToRightDown();

            // After 0.2 s, one group of cells is revealed every 0.03 s for indexsList.Count steps;
            // 5 groups, for example, finish about 0.35 s after the pass.
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                int index = 0;

                ManagerMediator.TaskQueueManager.LoopAction(() =>
                {
                    for (int i = 0; i < indexsList[index].Count; i++)
                    {
                        IdiomWordElementViews[indexsList[index][i]].SetWord(IdiomWordState.Answer, true);
                    }

                    index++;
                }, () => { return 0.03f; }, true, groupName, indexsList.Count);
            }, 0.2f);

            // Input stays blocked until endAction runs 0.7 s later.
            Singleton<UIModel>.Instance.UIBlockRaycastShow = true;

            Action endAction = () =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.PassLevelFirwords);
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.IdiomFillInTheBlankSuccess,
                    ShowParams = new object[] { Data, false }
                });
                // Clearing Data makes the next Init load a new level instead of keeping this one.
                Data = null;

                Singleton<UIModel>.Instance.UIBlockRaycastShow = false;
            };

            StopTime();

            // The time is copied for display before it is reset to 0, and everything is saved
            // before the success panel opens.
            Model.IdiomActivity.TiaoZhanUseTimeXianShi = Model.IdiomActivity.TiaoZhanUseTime;
            Model.IdiomActivity.CurrentLevel(null);
            Model.IdiomActivity.TiaoZhanLevel++;
            Model.IdiomActivity.TiaoZhanUseTime = 0;
            Model.IdiomActivity.SaveData();

            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                endAction();
            }, 0.7f);

            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.PassLevel);
            }, 0.1f);

            GameObjectHelper.SetActiveSilent(Selected.gameObject, false);
        }

        void PlayError()
        {
            for (int i = 0; i < Data.IdiomWords.Count; i++)
            {
                if (!IdiomWordElementViews[i].IdiomWord.IsDone)
                {
                    IdiomWordElementViews[i].SetWord(IdiomWordState.Error, true);
                }
            }
        }

        public void ResetWord()
        {
            Model.IdiomActivity.IsAllSign = false;

            for (int i = 0; i < Data.IdiomWords.Count; i++)
            {
                if (!Data.IdiomWords[i].IsDone)
                {
                    IdiomWordElementViews[i].SetWord(IdiomWordState.Reset, false);
                }
            }
        }

        void LoadBanner()
        {
            IdiomSDKManager.loadBannerAd();
        }
    }
}
