/*
 * Runs a timed idiom quiz session in a Unity view, capped at three sessions per count held in the
 * activity model. InitAfterShow loads the activity and rolls over any unfinished session into a
 * level advance. InitPanel then picks the NoTimes panel or the idle HaveTimes panel.
 * StartXiuLianEvent counts a session and calls RefreshPanel(true), which waits for the activity's
 * CurrentXiuLianLevel callback, resets CurrentIndex, lays out the first question with InitData and
 * starts the "XiuLianTime" countdown. ClickAnswersEvent branches into PlayRight, a nested chain of
 * delayed animation steps that advances CurrentIndex, or PlayError, which freezes the timer. All
 * grouped delayed work and the countdown are cancelled in OnHide.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.ChannelSDK;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using System.Text;
using Tween = com.bribevex.SDK.Tween;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXiuLianUIView : IdiomBaseUIView
    {
        [AutoUIInject("Quit")]
        public EventTriggerListener Quit;

        [AutoUIInject]
        public GameObject HaveTimes;
        [AutoUIInject("HaveTimes/Progress/Slider")]
        public UITextSlider Progress;
        [AutoUIInject("HaveTimes/Playing/Time/Value")]
        public Text Time;
        [AutoUIInject("HaveTimes/Playing")]
        public GameObject Playing;
        [AutoUIInject("HaveTimes/Playing/UnFinish")]
        public GameObject UnFinish;
        [AutoUIInject("HaveTimes/Playing/Finish")]
        public GameObject Finish;
        /// <summary>
        /// The five word-slot arrays (WordBgs, Words, WordTweens, WordBgTweens, TweenRectTransform)
        /// are always indexed together by the same slot number, so they must keep the same length
        /// and order; WordTweens and TweenRectTransform are two components of the same objects.
        /// </summary>
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Word?/Tween/Bg", 1, 4)]
        public Image[] WordBgs;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Word?/Tween/Value", 1, 4)]
        public Text[] Words;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Word?/Tween", 1, 4)]
        public Tween[] WordTweens;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Word?/Tween/Bg", 1, 4)]
        public Tween[] WordBgTweens;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Word?/Tween", 1, 4)]
        public RectTransform[] TweenRectTransform;

        /// <summary>
        /// The answer arrays are indexed by the same choice number that ClickAnswersEvent receives
        /// and that indexes Data.Answers.
        /// </summary>
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Answer?/Tween", 1, 2)]
        public Tween[] AnswerTweens;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Answer?/Tween/Value", 1, 2)]
        public Text[] Answers;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Answer?", 1, 2)]
        public EventTriggerListener[] ClickAnswers;

        [AutoUIInject("HaveTimes/Playing/UnFinish/Question")]
        public GameObject Question;
        [AutoUIInject("HaveTimes/Playing/UnFinish/XiuWeiTiSheng")]
        public Tween XiuWeiTiSheng;

        [AutoUIInject("HaveTimes/Playing/Finish/RewardPos")]
        public Tween RewardPosTween;
        [AutoUIInject("HaveTimes/Playing/Finish/RewardPos/Reward")]
        public Tween RewardTween;
        [AutoUIInject("HaveTimes/Playing/Finish/RewardPos/Reward")]
        public Image Reward;
        [AutoUIInject("HaveTimes/Playing/Finish/Tip")]
        public Tween FinishTip;

        [AutoUIInject("HaveTimes/Playing/PromoteEffect")]
        public GameObject PromoteEffect;
        /// <summary>
        /// Lit progressively by SetGuangIcon as CurrentIndex grows.
        /// </summary>
        [AutoUIInject("HaveTimes/Playing/Guang/?", 1, 6)]
        public GameObject[] GuangEffect;
        [AutoUIInject("HaveTimes/Playing/Player/Body")]
        public Image Body;
        [AutoUIInject("HaveTimes/Playing/Player/Head")]
        public Image Head;
        [AutoUIInject("HaveTimes/Playing/Player/Head/BiaoQing")]
        public Image BiaoQing;

        [AutoUIInject("HaveTimes/WeiKaiShi")]
        public GameObject WeiKaiShi;
        [AutoUIInject("HaveTimes/WeiKaiShi/Times")]
        public Text XiuLianTimes;
        [AutoUIInject("HaveTimes/WeiKaiShi/Start")]
        public EventTriggerListener StartXiuLian;

        [AutoUIInject("NoTimes")]
        public GameObject NoTimes;
        [AutoUIInject("NoTimes/Ok")]
        public EventTriggerListener NoTimesOk;

        private IdiomActivity _activity;
        /// <summary>
        /// Question currently on screen, taken from IdiomDatas[CurrentIndex] by InitData.
        /// </summary>
        public IdiomXiuLianData Data;
        /// <summary>
        /// Position in CurrentIdiomXiuLianData.IdiomDatas; reset to 0 in RefreshPanel and
        /// incremented only after a correct answer's animation chain completes.
        /// </summary>
        public int CurrentIndex;
        /// <summary>
        /// False once a question is laid out, true as soon as an answer is clicked.
        /// </summary>
        public bool IsDone;

        /// <summary>
        /// Selects an animation preset; each Play*Tween method handles only some values, and for an
        /// unhandled value it replays whatever settings the tween already holds.
        /// </summary>
        public enum TweenType
        {
            Init,
            Right,
            RightTwo,
            Error,
            Hide,
        }

        /// <summary>
        /// TaskQueueManager group names; scheduling under a group lets StopGroup cancel pending
        /// steps, and OnHide stops all three.
        /// </summary>
        public string GroupInit = "Init";
        public string GroupClickAnswer = "ClickAnswer";
        public string GroupGuang = "Guang";

        /// <summary>
        /// A nonzero XiuLianUseTime means a countdown was left running in an earlier session; it is
        /// treated as over, so the level advances and the reset is saved before the panel is drawn.
        /// The reward chest is hidden first so it never shows on entry.
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            _activity = Model.IdiomActivity;
            GameObjectHelper.SetActiveSilent(RewardPosTween.gameObject, false);
            if (_activity.XiuLianUseTime != 0)
            {
                _activity.XiuLianUseTime = 0;
                _activity.XiuLianLevel++;
                _activity.SaveData();
            }
            InitPanel();
            PromoteEffect.SetActive(false); 
            IdiomSDKManager.loadBannerAd();
            Model.IdiomActivity.IsActivityBackOpen = true;
        }

        /// <summary>
        /// Sessions are capped at three: XiuLianTimes of 0, 1 or 2 shows HaveTimes, while 3 or more
        /// shows only NoTimes and skips RefreshPanel.
        /// </summary>
        public void InitPanel()
        {
            bool isNoTimes = _activity.XiuLianTimes >= 3;
            GameObjectHelper.SetActiveSilent(HaveTimes, !isNoTimes);
            GameObjectHelper.SetActiveSilent(NoTimes, isNoTimes);
            if (!isNoTimes)
            {
                RefreshPanel(false);
            }
        }

        /// <summary>
        /// The Playing/WeiKaiShi toggle happens at once, but everything else runs inside the
        /// callback handed to CurrentXiuLianLevel, so question layout and the timer start only
        /// after that call reports back.
        /// </summary>
        public void RefreshPanel(bool isStart)
        {
            GameObjectHelper.SetActiveSilent(Playing, isStart);
            GameObjectHelper.SetActiveSilent(WeiKaiShi, !isStart);
            _activity.CurrentXiuLianLevel(() =>
            {
                CurrentIndex = 0;
                if (isStart)
                {
                    GameObjectHelper.SetActiveSilent(UnFinish, true);
                    GameObjectHelper.SetActiveSilent(Finish, false);
                    InitData();
                    StartTime();
                }
                else
                {
                    // The idle screen shows a fixed 120 seconds, independent of XiuLianTotal used
                    // by StartTime; remaining sessions are 3 - XiuLianTimes, e.g. 2 after one
                    // session.
                    Time.text = SystemTimeManager.GetTimeSecondFormat(120L);
                    XiuLianTimes.text = ManagerMediator.TextDict.GetString(TextDictType.IdiomXiuLianTimes, 3 - _activity.XiuLianTimes);
                }
                SetProgress();
            });
        }

        void SetPlayerIcon()
        {
            SetGuangIcon();
            SetBodyIcon();
            SetHeadIcon();
        }

        /// <summary>
        /// guang is CurrentIndex / 3 - 1 with integer division, and effect i is lit when i &lt;=
        /// guang: CurrentIndex 0–2 gives -1 (none lit), 3–5 gives 0 (first lit), 7 gives 1 (first
        /// two lit).
        /// </summary>
        void SetGuangIcon()
        {
            int guang = CurrentIndex / 3 - 1;

            for (int i = 0; i < GuangEffect.Length; i++)
            {
                GameObjectHelper.SetActiveSilent(GuangEffect[i], i <= guang);
            }
        }

        void SetBodyIcon()
        {
            // Body and head sprites are looked up by the activity from CurrentIndex, so they
            // change as questions are cleared.
            RSpriteLoader.SetSprite(Body, _activity.LevelBodyIcon(CurrentIndex));
        }

        void SetHeadIcon()
        {
            RSpriteLoader.SetSprite(Head, _activity.LevelHeadIcon(CurrentIndex));
        }

        void SetHeadBiaoQing(string biaoQing)
        {
            RSpriteLoader.SetSprite(BiaoQing, _activity.LevelHeadBiaoQing(biaoQing));
        }

        /// <summary>
        /// Both the slider value and the label use CurrentIndex against the question count, e.g. 4
        /// and 12 after four correct answers out of twelve.
        /// </summary>
        public void SetProgress()
        {
            int totalCount = _activity.CurrentIdiomXiuLianData.IdiomDatas.Count;
            Progress.SetValue(CurrentIndex, totalCount, 0, true, ManagerMediator.TextDict.GetString(TextDictType.IdiomXiuLianTi, CurrentIndex, totalCount));
        }

        /// <summary>
        /// No bounds check here: callers keep CurrentIndex below the question count (PlayRight
        /// calls this only in its not-finished branch). Passing isAgain reshuffles the answers
        /// through Data.RandomAnswer before they are shown.
        /// </summary>
        public void InitData(bool isAgain = false)
        {
            SetPlayerIcon();
            SetHeadBiaoQing("MoRen");
            Data = _activity.CurrentIdiomXiuLianData.IdiomDatas[CurrentIndex];
            if (isAgain)
            {
                Data.RandomAnswer();
            }
            for (int i = 0; i < Words.Length; i++)
            {
                // Blank slots reported by IsKong stay hidden until ClickAnswersEvent reveals the
                // HideIndex slot with the chosen answer.
                GameObjectHelper.SetActiveSilent(Words[i].gameObject, !Data.IsKong(i));
                // Slot i shows the i-th character of Data.Idiom, so the idiom needs at least
                // Words.Length characters.
                Words[i].text = Data.Idiom.ToCharArray()[i].ToString();
                Words[i].color = Color.black;
                // Scale and vertical position are reset because the previous question's animations
                // leave slots scaled or moved down 30 by RightTwo.
                WordTweens[i].transform.localScale = Vector2.zero;
                TweenRectTransform[i].localPosition = new Vector2(TweenRectTransform[i].localPosition.x, 0);
                RSpriteLoader.SetSprite(WordBgs[i], SpriteId.Image_XiuLian_WenZiDi_MoRen);
            }
            for (int i = 0; i < Answers.Length; i++)
            {
                Answers[i].text = Data.Answers[i];
                AnswerTweens[i].transform.localScale = Vector2.zero;
                PlayAnswerTween(TweenType.Init, i);
            }
            // Stopping the group first keeps a previous stagger loop from running on and sharing
            // slots with this one.
            ManagerMediator.TaskQueueManager.StopGroup(GroupInit);
            int index = 0;
            // index is captured by the closure and incremented on each iteration, so each step
            // pops in the next slot and fades its background, 0.1 seconds apart, for Words.Length
            // steps.
            ManagerMediator.TaskQueueManager.LoopAction(() =>
            {
                PlayTween(TweenType.Init, index);
                PlayWordBgTween(TweenType.Init, index++);
            }, () => { return 0.1f; }, true, GroupInit, Words.Length);
            IsDone = false;
        }

        public void StartTime()
        {
            // The countdown starts from the unused time, XiuLianTotal - XiuLianUseTime, so with a
            // total of 120 and 45 already used it begins at 75. Every tick stores the used time
            // and saves, which is what lets InitAfterShow detect an interrupted session.
            Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc("XiuLianTime", _activity.XiuLianTotal - _activity.XiuLianUseTime, (pTime) =>
            {
                // At zero the level advances, level data is reloaded and the end screen opens with
                // this view as its parameter, then the timer is removed so it stops ticking.
                if (pTime <= 0)
                {
                    _activity.XiuLianLevel++;
                    _activity.CurrentXiuLianLevel(null);
                    _activity.XiuLianUseTime = 0;
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam() { UIName = UIDefine.Name.IdiomXiuLianEnd, ShowParams = new object[] { this } });
                    StopTime();
                }
                else
                {
                    Time.text = SystemTimeManager.GetTimeSecondFormat(pTime);
                    _activity.XiuLianUseTime = _activity.XiuLianTotal - pTime;
                }
                _activity.SaveData();
            });
        }

        void StopTime()
        {
            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc("XiuLianTime");
        }

        /// <summary>
        /// RefreshPanel runs before the session is timestamped and counted; this method itself does
        /// not call SaveData.
        /// </summary>
        public void StartXiuLianEvent()
        {
            RefreshPanel(true);
            _activity.PreXiuLianTime = ManagerMediator.SystemTimeManager.ServerTime;
            _activity.XiuLianTimes++;
        }

        /// <summary>
        /// The chosen text is written into the blank slot whether it is right or wrong. Stopping
        /// GroupClickAnswer first cancels any chain still pending from an earlier click. A right
        /// answer keeps the countdown running; a wrong one stops it.
        /// </summary>
        public void ClickAnswersEvent(int clickIndex)
        {
            IsDone = true;
            var isRight = Data.IsRight(clickIndex);
            ManagerMediator.TaskQueueManager.StopGroup(GroupClickAnswer);
            GameObjectHelper.SetActiveSilent(Words[Data.HideIndex()].gameObject, true);
            Words[Data.HideIndex()].text = Data.Answers[clickIndex];
            SetHeadBiaoQing(isRight ? "XiYue" : "BeiShang");
            if (isRight)
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Right);
                PlayRight();
            }
            else
            {
                StopTime();
                ManagerMediator.AudioManager.PlayAudio(AudioId.Error);
                for (int i = 0; i < Words.Length; i++)
                {
                    RSpriteLoader.SetSprite(WordBgs[i], SpriteId.Image_XiuLian_WenZiDi_CuoWu);
                    Words[i].color = Color.red;
                }
                PlayError();
            }
        }

        /// <summary>
        /// The nested delays add up, so the steps land 0, 0.1, 0.4, 0.8, 1.0 and 1.6 seconds after
        /// the click: pulse slots, recolour, reverse the pulse, drop and fade slots, then advance
        /// to the next question or finish.
        /// </summary>
        void PlayRight()
        {
            int index = 0;
            ManagerMediator.TaskQueueManager.LoopAction(() =>
            {
                PlayTween(TweenType.Right, index++);
            }, () => { return 0.08f; }, true, GroupClickAnswer, Words.Length);
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                for (int i = 0; i < Words.Length; i++)
                {
                    RSpriteLoader.SetSprite(WordBgs[i], SpriteId.Image_XiuLian_WenZiDi_ZhengQue);
                    Words[i].color = Color.white;
                }
            }, 0.1f, GroupClickAnswer);
            // Both answer choices shrink away over 0.6 seconds while the slots pulse.
            PlayAnswer(0.6f);
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                // The shared index is reused counting down from 3, so the reverse pulse runs right
                // to left; the first loop has had 4 × 0.08 = 0.32 seconds to finish before this
                // step at 0.4.
                index = 3;
                ManagerMediator.TaskQueueManager.LoopAction(() =>
                {
                    // isOrder false plays the Right preset in reverse, scaling each slot back from
                    // 1.1 to 1.
                    PlayTween(TweenType.Right, index--, false);
                }, () => { return 0.08f; }, true, GroupClickAnswer, Words.Length);
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    index = 0;
                    ManagerMediator.TaskQueueManager.LoopAction(() =>
                    {
                        PlayTween(TweenType.RightTwo, index);
                        PlayWordBgTween(TweenType.Hide, index++);
                    }, () => { return 0.04f; }, true, GroupClickAnswer, Words.Length);
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        int index1 = 0;
                        ManagerMediator.TaskQueueManager.LoopAction(() =>
                        {
                            index1++;
                        }, () => { return 0.04f; }, true, GroupClickAnswer, Words.Length);
                        ManagerMediator.TaskQueueManager.DelayAction(() =>
                        {
                            // With twelve questions, finishing question index 11 makes
                            // CurrentIndex 12, which equals the count and takes the finish branch.
                            CurrentIndex++;
                            var isFinish = CurrentIndex >= _activity.CurrentIdiomXiuLianData.IdiomDatas.Count;
                            SetProgress();
                            GameObjectHelper.SetActiveSilent(UnFinish, !isFinish);
                            GameObjectHelper.SetActiveSilent(Finish, isFinish);                          
                            if (isFinish)
                            {
                                GameObjectHelper.SetActiveSilent(FinishTip.gameObject, true);
                                FinishTip.transform.localScale = Vector2.zero;
                                FinishTip.PerformActing();
                                ManagerMediator.TaskQueueManager.DelayAction(() =>
                                {
                                    GameObjectHelper.SetActiveSilent(FinishTip.gameObject, false);
                                    //通关修炼后重置时间、进入下一层
                                    _activity.XiuLianLevel++;
                                    _activity.CurrentXiuLianLevel(null);
                                    _activity.XiuLianUseTime = 0;
                                    _activity.SaveData();
                                    StopTime();
                                    GetXiuLianReward();
                                }, 0.4f, GroupClickAnswer);
                            }
                            else
                            {
                                // Every third cleared question (CurrentIndex 3, 6, 9 and so on)
                                // swaps the question for the XiuWeiTiSheng banner for 0.5 seconds,
                                // then restores it and refreshes the player icons, which lights
                                // one more GuangEffect.
                                var isTiSheng = CurrentIndex % 3 == 0;
                                GameObjectHelper.SetActiveSilent(Question, !isTiSheng);
                                GameObjectHelper.SetActiveSilent(XiuWeiTiSheng.gameObject, isTiSheng);
                                if (isTiSheng)
                                {
                                    ManagerMediator.AudioManager.PlayAudio(AudioId.XiuWeiPromote);
                                    GameObjectHelper.SetActiveSilent(PromoteEffect, true);
                                    XiuWeiTiSheng.transform.localScale = Vector2.zero;
                                    XiuWeiTiSheng.PerformActing();
                                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                                    {
                                        GameObjectHelper.SetActiveSilent(XiuWeiTiSheng.gameObject, false);
                                        GameObjectHelper.SetActiveSilent(Question, true);
                                        SetPlayerIcon();
                                        SetHeadBiaoQing("MoRen");
                                    }, 0.5f, GroupClickAnswer);
                                }
                                else
                                {
                                    SetHeadBiaoQing("MoRen");
                                }
                                // The next question is laid out immediately, even while the banner
                                // hides the Question object.
                                InitData();
                            }
                        }, 0.6f, GroupClickAnswer);
                    }, 0.2f, GroupClickAnswer);
                }, 0.4f, GroupClickAnswer);
            }, 0.4f, GroupClickAnswer);
        }

        /// <summary>
        /// The timer was already stopped by ClickAnswersEvent, so it stays frozen while the explain
        /// screen, which receives this view, is open. Slots shake one after another 0.08 seconds
        /// apart, answers shrink over 0.4 seconds, and the explain screen opens at 0.4 seconds.
        /// </summary>
        void PlayError()
        {
            int index = 0;
            ManagerMediator.TaskQueueManager.LoopAction(() =>
            {
                PlayTween(TweenType.Error, index++);
            }, () => { return 0.08f; }, true, GroupClickAnswer, Words.Length);
            PlayAnswer(0.4f);
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam() { UIName = UIDefine.Name.IdiomXiuLianExplain, ShowParams = new object[] { this } });
            }, 0.4f, GroupClickAnswer);
        }

        /// <summary>
        /// Shrinks every answer choice over the given number of seconds.
        /// </summary>
        void PlayAnswer(float time = 0.6f)
        {
            for (int i = 0; i < Answers.Length; i++)
            {
                PlayAnswerTween(TweenType.Hide, i, time);
            }
        }

        /// <summary>
        /// 通关奖励
        /// </summary>
        void GetXiuLianReward()
        {
            // A reward is granted only when the activity's TiaoZhanUseTime is 60 or less;
            // otherwise nothing happens. A missing template row also returns silently.
            if (Model.IdiomActivity.TiaoZhanUseTime <= 60)
            {
                int rewardId = Model.IdiomActivity.GetXiuLianRewardTemplateId();
                var templateRow = ManagerMediator.DataManager.GetTableData<TableTemplateXiuLian>(rewardId);
                if (templateRow == null)
                {
                    return;
                }
                TableTemplateDianGuWord wordTemplate = null;
                if (templateRow.ItemId == IdiomActivity.IdiomDianGuWordItemId)
                {
                    wordTemplate = Model.IdiomActivity.GetIdiomDianGuWord();
                }
                int wordIndex = -1;
                if (wordTemplate != null)
                {
                    // Random.Range with int bounds excludes the upper bound, so the index always
                    // falls inside the idiom string; if no word template was found, wordIndex
                    // stays -1 and the success screen gets null for the word.
                    wordIndex = UnityEngine.Random.Range(0, wordTemplate.Idiom.Length);
                    Model.IdiomActivity.SetIdiomDianGuDictionary(wordTemplate, wordIndex);
                }
                GameObjectHelper.SetActiveSilent(RewardPosTween.gameObject, true);
                // The chest is placed at a fixed start position before its position tween plays.
                RewardPosTween.transform.localPosition = new Vector2(239, 426);
                RewardPosTween.PerformActing();
                RSpriteLoader.SetSprite(Reward, SpriteId.Image_DaBaoXiang_Guan);
                PlayRewardTween();
                // The chest shows closed, switches to open at 1.2 seconds and is hidden at 1.3
                // seconds when the success screen opens. These delays use no group, so OnHide does
                // not cancel them.
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    RSpriteLoader.SetSprite(Reward, SpriteId.Image_DaBaoXiang_Kai);
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        GameObjectHelper.SetActiveSilent(RewardPosTween.gameObject, false);
                        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam() { UIName = UIDefine.Name.IdiomGetSomethingSuccess, ShowParams = new object[] { templateRow.ItemId, templateRow.Count, -1, wordIndex == -1 ? null : wordTemplate.Idiom[wordIndex].ToString() } });
                    }, 0.1f);
                }, 1.2f);
            }
        }

        /// <summary>
        /// Configures WordTweens[index] with a Yoyo OutSine preset and plays it forward, or in
        /// reverse when isOrder is false. Error shakes from 3 units left of the current position,
        /// 0.05 seconds each, 5 times; Right scales 1 to 1.1 in 0.1 seconds; RightTwo moves down 30
        /// in 0.06 seconds; Init scales 0 to 1 in 0.15 seconds. Position presets start from the
        /// slot's current anchored position.
        /// </summary>
        public void PlayTween(TweenType tween, int index, bool isOrder = true)
        {
            WordTweens[index].TweenData.LoopType = LoopType.Yoyo;
            WordTweens[index].TweenData.DoTweenType = Ease.OutSine;
            if (tween == TweenType.Error)
            {
                WordTweens[index].ActingType = ActingType.RectPosition;
                WordTweens[index].TweenData.Time = 0.05f;
                WordTweens[index].TweenData.From = TweenRectTransform[index].anchoredPosition - new Vector2(3, 0);
                WordTweens[index].TweenData.To = TweenRectTransform[index].anchoredPosition + new Vector2(0, 0);
                WordTweens[index].TweenData.TweenCount = 5;
            }
            else if (tween == TweenType.Right)
            {
                WordTweens[index].ActingType = ActingType.Scale;
                WordTweens[index].TweenData.Time = 0.1f;
                WordTweens[index].TweenData.From = Vector2.one;
                WordTweens[index].TweenData.To = new Vector2(1.1f, 1.1f);
                WordTweens[index].TweenData.TweenCount = 1;
            }
            else if (tween == TweenType.RightTwo)
            {
                WordTweens[index].ActingType = ActingType.RectPosition;
                WordTweens[index].TweenData.Time = 0.06f;
                WordTweens[index].TweenData.From = TweenRectTransform[index].anchoredPosition;
                WordTweens[index].TweenData.To = TweenRectTransform[index].anchoredPosition - new Vector2(0, 30);
                WordTweens[index].TweenData.TweenCount = 1;
            }
            else if (tween == TweenType.Init)
            {
                WordTweens[index].ActingType = ActingType.Scale;
                WordTweens[index].TweenData.Time = 0.15f;
                WordTweens[index].TweenData.From = Vector2.zero;
                WordTweens[index].TweenData.To = Vector2.one;
                WordTweens[index].TweenData.TweenCount = 1;
            }
            if (isOrder)
            {
                WordTweens[index].PerformActing();
            }
            else
            {
                WordTweens[index].PerformReverseActing();
            }
        }

        /// <summary>
        /// Fades the slot's background and, through DoValueActing over 0.15 seconds, the word
        /// text's alpha alongside it while keeping the text's RGB. Init fades in from 0 to 1 and
        /// Hide fades out from 1 to 0.
        /// </summary>
        public void PlayWordBgTween(TweenType tween, int index)
        {
            if (tween == TweenType.Init)
            {
                WordBgTweens[index].ActingType = ActingType.Alpha;
                WordBgTweens[index].TweenData.Time = 0.15f;
                WordBgTweens[index].TweenData.From = Vector4.zero;
                WordBgTweens[index].TweenData.To = Vector4.one;
                WordBgTweens[index].TweenData.TweenCount = 1;
                // index here is this method's own parameter, a copy of the caller's counter value,
                // so each lambda keeps its slot even as the caller's shared index moves on.
                TweenBase.DoValueActing((value) => { Words[index].color = new Vector4(Words[index].color.r, Words[index].color.g, Words[index].color.b, value); },
                    0, 1, 0.15f, Ease.Linear, 0);
            }
            else if (tween == TweenType.Hide)
            {
                WordBgTweens[index].ActingType = ActingType.Alpha;
                WordBgTweens[index].TweenData.Time = 0.15f;
                WordBgTweens[index].TweenData.From = Vector4.one;
                WordBgTweens[index].TweenData.To = Vector4.zero;
                WordBgTweens[index].TweenData.TweenCount = 1;
                TweenBase.DoValueActing((value) => { Words[index].color = new Vector4(Words[index].color.r, Words[index].color.g, Words[index].color.b, value); },
                    1, 0, 0.15f, Ease.Linear, 0);
            }
            WordBgTweens[index].TweenData.LoopType = LoopType.Yoyo;
            WordBgTweens[index].TweenData.DoTweenType = Ease.OutSine;
            WordBgTweens[index].PerformActing();
        }

        /// <summary>
        /// Scales one answer choice in (Init) or out (Hide) over time seconds; InitData relies on
        /// the 0.6-second default for the pop-in.
        /// </summary>
        public void PlayAnswerTween(TweenType tween, int index, float time = 0.6f)
        {
            if (tween == TweenType.Hide)
            {
                AnswerTweens[index].ActingType = ActingType.Scale;
                AnswerTweens[index].TweenData.Time = time;
                AnswerTweens[index].TweenData.From = Vector2.one;
                AnswerTweens[index].TweenData.To = Vector2.zero;
                AnswerTweens[index].TweenData.TweenCount = 1;
            }
            else if (tween == TweenType.Init)
            {
                AnswerTweens[index].ActingType = ActingType.Scale;
                AnswerTweens[index].TweenData.Time = time;
                AnswerTweens[index].TweenData.From = Vector2.zero;
                AnswerTweens[index].TweenData.To = Vector2.one;
                AnswerTweens[index].TweenData.TweenCount = 1;
            }
            AnswerTweens[index].TweenData.LoopType = LoopType.Yoyo;
            AnswerTweens[index].TweenData.DoTweenType = Ease.OutSine;
            AnswerTweens[index].PerformActing();
        }

        /// <summary>
        /// The chest pulses between 0.4 and full scale, 0.45 seconds each way, with a TweenCount of
        /// 3.
        /// </summary>
        void PlayRewardTween()
        {
            RewardTween.TweenData.Time = 0.45f;
            RewardTween.TweenData.From = new Vector2(0.4f, 0.4f);
            RewardTween.TweenData.To = Vector2.one;
            RewardTween.TweenData.LoopType = LoopType.Yoyo;
            RewardTween.TweenData.DoTweenType = Ease.OutSine;
            RewardTween.TweenData.TweenCount = 3;
            RewardTween.PerformActing();
        }

        /// <summary>
        /// Removing the countdown and stopping all three groups means no grouped click-chain step
        /// or timer tick runs after the view is hidden.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            StopTime();
            ManagerMediator.TaskQueueManager.StopGroup(GroupInit);
            ManagerMediator.TaskQueueManager.StopGroup(GroupClickAnswer);
            ManagerMediator.TaskQueueManager.StopGroup(GroupGuang);
        }
    }

    /// <summary>
    /// Gives idiom mediators the IdiomModel and IdiomSignalManager through StrangeIoC property
    /// injection.
    /// </summary>
    public abstract class IdiomBaseUIMediator : UIMediator
    {
        [Inject] public IdiomModel Model { get; set; }
        [Inject] public IdiomSignalManager SignalManager { get; set; }
        
    }
    
    /// <summary>
    /// Base for idiom views such as IdiomXiuLianUIView, supplying the injected Model that they read
    /// the activity from.
    /// </summary>
    public abstract class IdiomBaseUIView : UIView
    {
        [Inject] public IdiomModel Model { get; set; }
        [Inject] public IdiomSignalManager SignalManager { get; set; }
    }
}
