/*
 * Runs the screen for one fill-in-the-blank idiom level. On show it sets up the side widgets
 * (phone button, red packet button, avatar, payout progress, title counters, banner), then asks
 * the model for the current level and starts the Init coroutine. Init builds grid cell views and
 * answer tile views from IdiomData, reusing pooled views and loading prefabs asynchronously when
 * the pools run short. Hint, deblocking and answer moves all go through CheckIdiom, which checks
 * the horizontal and vertical idiom through a cell and moves the selection with SetSelected. When
 * SetSelected finds no cell left, it reveals the grid, advances Model.Level and opens the success
 * screen once, possibly after a red-packet flow. Data, SelectedIndex, _isSuccess and the combo
 * counter are the state these steps share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;
using UnityEngine.Networking;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.UI;
using com.bribevex.nativecode;


namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Model, used throughout, is inherited from IdiomBaseUIView, as are the InitAfterShow and
    /// OnHide hooks overridden here.
    /// </summary>
    public class IdiomFillInTheBlankUIView : IdiomBaseUIView
    {
        [AutoUIInject("Quit")]
        public EventTriggerListener Quit;
        [AutoUIInject("Panel/ComboProgressBar")]
        public GameObject comboProgressBar;
        [AutoUIInject("Panel/ComboProgressBar/FillImageMask/FillImage")]
        public com.bribevex.SDK.Tween comboProgressFillTween;
        [AutoUIInject("Panel/ComboProgressBar/NumsText")]
        public Transform comboText;
        [AutoUIInject("Panel/ComboProgressBar/NumsText/BmpFontText")]
        public BmpFontText comboNum;

        private float comboProgressDuration = 3f;
        /// <summary>
        /// Kept so HandleComboEffect can stop a running scale pulse before it starts the next one.
        /// </summary>
        private DG.Tweening.Tweener comboTextTween;
        /// <summary>
        /// Number of right idioms completed while the combo bar tween was still running. It
        /// restarts at 1 once the bar has stopped.
        /// </summary>
        private int comboCounter;

        /// <summary>
        /// Index into IdiomWordElementViews of the highlighted cell. SetSelected sets it, and
        /// HintEvent and DeblockingEvent act on that cell.
        /// </summary>
        public int SelectedIndex;
        /// <summary>
        /// Level being played. Null tells Init to load Model.CurrentIdiomData and rebuild the grid;
        /// a non-null value makes Init only re-show the selection frame. Restart, GotoLevelEvent
        /// and the success path clear it.
        /// </summary>
        public IdiomData Data;
        /// <summary>
        /// Set once the level is solved so later SetSelected calls do nothing. Init clears it.
        /// </summary>
        private bool _isSuccess;

        public IdiomWordElementView SelectedIdiomWord
        {
            get
            {
                // An out-of-range index logs an error and gives null instead of throwing.
                if (SelectedIndex < 0 || SelectedIndex >= IdiomWordElementViews.Count)
                {
                    LogManager.LogError("IdiomWordElementViews don`t index:", SelectedIndex);
                    return null;
                }
                return IdiomWordElementViews[SelectedIndex];
            }
        }

        /// <summary>
        /// 面板
        /// </summary>
        [AutoUIInject("Panel")]
        public RectTransform Panel;
        /// <summary>
        /// 刷新
        /// </summary>
        [AutoUIInject("Panel/Reset")]
        public EventTriggerListener Reset;
        /// <summary>
        /// 暗示
        /// </summary>
        [AutoUIInject("Panel/Hint")]
        public EventTriggerListener Hint;
        /// <summary>
        /// 解释
        /// </summary>
        [AutoUIInject("Panel/Explain")]
        public EventTriggerListener Explain;
        /// <summary>
        /// 解除格子障碍
        /// </summary>
        [AutoUIInject("Panel/Deblocking")]
        public EventTriggerListener Deblocking;
        /// <summary>
        /// 购买解锁道具
        /// </summary>
        [AutoUIInject("Panel/Deblocking/Buy")]
        public EventTriggerListener DeblockingBuy;
        /// <summary>
        /// Initialised in InitAfterShow on every show.
        /// </summary>
        [AutoUIInject("Panel/RedPacketButtonElementView")]
        public RedPacketButtonElementView RedPacketButtonView;

        /// <summary>
        /// 解除格子障碍数
        /// </summary>
        [AutoUIInject("Panel/Deblocking/Count/Value")]
        public Text DeblockingCount;
        /// <summary>
        /// 暗示数
        /// </summary>
        [AutoUIInject("Panel/Hint/Count/Value")]
        public Text HintCount;
        /// <summary>
        /// 暗示购买
        /// </summary>
        [AutoUIInject("Panel/Hint/Buy")]
        public GameObject HintBuy;

        /// <summary>
        /// Shown only in debug builds, together with LevelInputField, to jump straight to a level.
        /// </summary>
        [AutoUIInject("Panel/GotoLevel")]
        public EventTriggerListener GotoLevel;
        [AutoUIInject("Panel/LevelInputField")]
        public InputField LevelInputField;

        /// <summary>
        /// 当前关卡
        /// </summary>
        [AutoUIInject("Panel/Level")]
        public Text Level;
        /// <summary>
        /// 成语填空部分
        /// </summary>
        [AutoUIInject("Panel/FillInTheBlankParent/FillInTheBlank")]
        public RectTransform FillInTheBlank;
        /// <summary>
        /// 答案部分
        /// </summary>
        [AutoUIInject("Panel/Answars")]
        public RectTransform Answars;
        /// <summary>
        /// 成语填空部分的格子选中框
        /// </summary>
        [AutoUIInject("Panel/FillInTheBlankParent/FillInTheBlank/Selected")]
        public RectTransform Selected;
        /// <summary>
        /// 新手引导手势
        /// </summary>
        [AutoUIInject("Panel/BeginnerGuidRectTransform/?", 1, 3)]
        public IdiomBeginnerGuidElementView[] IdiomBeginnerGuidViews;

        //元宝
        [AutoUIInject("Panel/YuanBao")]
        public RectTransform YuanBao;

        /// <summary>
        /// Hidden by Init while Model.LevelYuanBao is zero. It is shown once the first flying coin
        /// lands.
        /// </summary>
        [AutoUIInject("Panel/YuanBao/Value")]
        public Text YuanBaoNums;

        /// <summary>
        /// Starts hidden on show and is re-initialised each time a coin reaches the counter.
        /// </summary>
        [AutoUIInject("Panel/YuanBao/Spine")]
        public SkeletonGraphic YuanBaoSpine;

        [AutoUIInject("Panel/Phone")]
        public EventTriggerListener Phone;
        [AutoUIInject("Panel/Phone/RedDot")]
        public GameObject PhoneRedDot;
        /// <summary>
        /// Shows the remaining draw count computed in RefreshPhone.
        /// </summary>
        [AutoUIInject("Panel/Phone/RedDot/Times")]
        public Text PhoneTimes;

        /// <summary>
        /// Filled asynchronously by LoadHeadIcon. On a failed download the sprite is left as it
        /// was.
        /// </summary>
        [AutoUIInject("Panel/HeadIcon/HeadMask/Icon")]
        public Image TouXiangIcon;
        /// <summary>
        /// Fill amount comes from the current payment progress entry, where 10000 means full.
        /// </summary>
        [AutoUIInject("Panel/RedPacket/Progress")]
        public Image Progress;
        [AutoUIInject("Panel/RedPacket/Percent")]
        public LinkImageText Percent;
        [AutoUIInject("Panel/HeadIcon")]
        public EventTriggerListener HeadIcon;
        [AutoUIInject("Panel/RedPacket/CashBtn")]
        public EventTriggerListener CashBtn;

        [AutoUIInject("Panel/IdiomUITitleElementView")]
        public IdiomUITitleElementView IdiomUITitleView;

        protected override void InitAfterShow()
        {
            // The base setup runs first, before any widget on this view is touched.
            base.InitAfterShow();
            // The phone button appears only when all three hold: not IsNextVersion, no
            // IsHaveADNoRed flag, and isBaiBao.
            Phone.gameObject.SetActiveSilent(!ConfigManager.AppInfoConfig.IsNextVersion() && !Model.IsHaveADNoRed && Model.isBaiBao);
            RefreshPhone();
            RedPacketButtonView.Init();
            YuanBaoSpine.gameObject.SetActiveSilent(false);

            // Sets the hint and deblocking counters before the level exists. Hiding the frame and
            // passing -1 to SetBeginnerGuid hides every guide hand until Init decides.
            Refresh();
            Selected.gameObject.SetActiveSilent(false);
            SetBeginnerGuid(-1, false, Vector2.zero);
            // Init reads Model.CurrentIdiomData, so it only starts once the model reports the
            // current level is ready.
            Model.CurrentLevel(() =>
            {
                ContextEntranceUtils.StaticStartCoroutine(Init());
            });
            GotoLevel.gameObject.SetActiveSilent(NativeCodeGlobalInterface.IsDebug());
            LevelInputField.gameObject.SetActiveSilent(NativeCodeGlobalInterface.IsDebug());

            LogManager.LogWarning("canMaskWord:" + IdiomSDKManager.canMaskWord.ToString());
            // With word masking off, the banner loads here at once. With masking on, Init decides
            // later from the answer count.
            if (!IdiomSDKManager.canMaskWord)
            {
                LogManager.LogWarning("Banner 可以显示");
                LoadBanner();
            }

            // Runs in parallel with Init; neither waits for the other.
            StartCoroutine(LoadHeadIcon());
            RefreshProgressAndPercent();
            RefreshTiLiAndGold();
        }

        public void RefreshTiLiAndGold()
        {
            IdiomUITitleView.Refresh(ToString());
        }
        /// <summary>
        /// 刷新进度和进度的百分比
        /// </summary>
        public void RefreshProgressAndPercent()
        {
            // The model picks which progress entry is current. An empty list falls back to zero
            // rather than indexing into it.
            int index = Model.GetCurTiXianData();
            BallPlayerInfo.PaymentProgressData progressData;
            if (Model.paymentProgressData.Count == 0)
            {
                progressData = new BallPlayerInfo.PaymentProgressData();
                progressData.progress = 0;
            }
            else
            {
                progressData = Model.paymentProgressData[index];
            }
            // Progress is stored in hundredths of a percent. For example, 2550 gives fillAmount
            // 0.255 and the text "25.5%", since "0.##" drops trailing zeros.
            Progress.fillAmount = progressData.progress / 10000f;
            Percent.text = string.Format("{0}%", (progressData.progress / 100f).ToString("0.##"));
        }

        /// <summary>
        /// 加载头像
        /// </summary>
        /// <returns></returns>
        private IEnumerator LoadHeadIcon()
        {
            // The using block disposes the request once the coroutine has finished with it, on
            // success or failure.
            using (UnityWebRequest httpRequest = UnityWebRequestTexture.GetTexture(Singleton<IdiomModel>.Instance.GetAvatar()))
            {
                yield return httpRequest.SendWebRequest();
                if(!httpRequest.isNetworkError && !httpRequest.isHttpError)
                {
                    // Takes a fixed 132 by 132 region from the texture origin, with a centred
                    // pivot.
                    Sprite headSprite = Sprite.Create(DownloadHandlerTexture.GetContent(httpRequest), new Rect(0, 0, 132, 132), new Vector2(0.5f, 0.5f));
                    TouXiangIcon.sprite = headSprite;
                }
            }
        }

        public void CashBtnEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.TiXian });
        }

        public void SettingBtnEvent()
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.Setting });
        }

        public void RefreshPhone()
        {
            // In the IsNextVersion mode the phone widget is left untouched.
            if (ConfigManager.AppInfoConfig.IsNextVersion())
            {
                return;
            } 
            
            bool istoday = ManagerMediator.SystemTimeManager.IsToday(Singleton<ActivityModel>.Instance.phoneSignMs);
            // Counts one extra draw when the stored phoneSignMs time is not today. For example, 2
            // remaining draws and a last sign-in yesterday show "3".
            PhoneTimes.text = (Singleton<ActivityModel>.Instance.HaveChouJiangTimes + ((istoday)? 0:1)).ToString();
            // Any available draw starts the shake animation and the red dot. Otherwise the
            // animation is stopped and the rotation is set back to upright explicitly.
            if (Singleton<ActivityModel>.Instance.HaveChouJiangTimes > 0 || !istoday)
            {
                Phone.GetComponent<Animation>().Play();
                PhoneRedDot.SetActiveSilent(true);
            }
            else
            {
                Phone.GetComponent<Animation>().Stop();
                Phone.transform.localRotation = Quaternion.Euler(0, 0, 0);
                PhoneRedDot.SetActiveSilent(false);
            }
        }

        protected override void OnHide()
        {
            // Stops the red package timer while hidden; Init restarts it with
            // RestartCheckRedPackageTime.
            Singleton<IdiomModel>.Instance.StopCheckRedPackage();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public IEnumerator Init()
        {
            // Restarted on every Init, including the early exit that only re-shows the frame.
            Model.RestartCheckRedPackageTime();

            _isSuccess = false;

            // Data survives a hide and show of the view, so an existing level is kept as it is and
            // only the selection frame comes back.
            if (Data != null)
            {
                Selected.gameObject.SetActiveSilent(true);
                yield break;
            }

            Data = Model.CurrentIdiomData;
            if (Data == null)
            {
                yield break;
            }
            // Resets the per-level coin effect counter used by PlayYuanBao.
            _count = 0;

            YuanBaoNums.gameObject.SetActiveSilent(Model.LevelYuanBao > 0);
            Level.text = ManagerMediator.TextDict.GetString(TextDictType.LevelCount, Model.Level);
            // Each level supplies its own scale and offset for the grid container.
            FillInTheBlank.localScale = Data.Scale;
            FillInTheBlank.anchoredPosition = Data.Position;

            // Cell view i is reused for word i when the pool has one. Otherwise a prefab load is
            // queued, and its callback captures i1 and word because it may run after the loop has
            // moved on.
            for (var i = 0; i < Data.IdiomWords.Count; i++)
            {
                var word = Data.IdiomWords[i];
                var i1 = i;

                if(i >= IdiomWordElementViews.Count)
                {
                    // Loaded views are appended in whatever order their loads finish, which is why
                    // the list is sorted after the wait below.
                    RInstancePrefabLoader.Load(PathUtils.IdiomWordElementViewResourcePath, true, FillInTheBlank.transform, (ok, go) =>
                    {
                        if (!ok)
                        {
                            return;
                        }

                        IdiomWordElementView idiomWordElementView = ((GameObject)go).TouchAutoInjectUI<IdiomWordElementView>();
                        IdiomWordElementViews.Add(idiomWordElementView);
                        // Cells are placed by word.Index with false as the last flag, marking a
                        // grid position rather than an answer slot.
                        Singleton<IdiomModel>.Instance.SetIdiomWordPosition(idiomWordElementView.RectTransform, word.Index, false);
                        idiomWordElementView.Init(this, i1, Data, word);
                    });
                }
                else
                {
                    Singleton<IdiomModel>.Instance.SetIdiomWordPosition(IdiomWordElementViews[i].RectTransform, word.Index, false);
                    IdiomWordElementViews[i].Init(this, i1, Data, word);
                    IdiomWordElementViews[i].gameObject.SetActiveSilent(true);
                }
            }

            // Pooled views beyond this level's word count are hidden rather than destroyed, so a
            // later, larger level can reuse them.
            if(IdiomWordElementViews.Count > Data.IdiomWords.Count)
            {
                for (int i = Data.IdiomWords.Count; i < IdiomWordElementViews.Count; i++)
                {
                    IdiomWordElementViews[i].gameObject.SetActiveSilent(false);
                }
            }

            // Data.Answers holds indexes into Data.IdiomWords. Answer tile i shows that word and
            // is placed in slot i with the answer-slot flag true.
            for (int i = 0; i < Data.Answers.Count; i++)
            {
                IdiomWord word = Data.IdiomWords[Data.Answers[i]];
                var i1 = i;

                if(i >= IdiomAnswerElementViews.Count)
                {
                    RInstancePrefabLoader.Load(PathUtils.IdiomAnswerElementViewResourcePath, true, Answars.transform, (ok, go) =>
                    {
                        if (!ok)
                        {
                            return;
                        }

                        IdiomAnswerElementView idiomAnswerElementView = ((GameObject)go).TouchAutoInjectUI<IdiomAnswerElementView>();
                        IdiomAnswerElementViews.Add(idiomAnswerElementView);
                        idiomAnswerElementView.Init(this, Data, word);
                        Singleton<IdiomModel>.Instance.SetIdiomWordPosition(idiomAnswerElementView.RectTransform, i1, true);
                    });
                }
                else
                {
                    IdiomAnswerElementViews[i].Init(this, Data, word);
                    Singleton<IdiomModel>.Instance.SetIdiomWordPosition(IdiomAnswerElementViews[i].RectTransform, i1, true);
                    IdiomAnswerElementViews[i].gameObject.SetActiveSilent(true);
                }
            }

            LogManager.LogWarning("canShowBanner:" + IdiomSDKManager.canShowBanner.ToString() + ", canMaskWord:" + IdiomSDKManager.canMaskWord.ToString() + ", Count:"+ Data.Answers.Count);
            // The second banner path needs both SDK flags and at most 14 answer tiles.
            if (IdiomSDKManager.canShowBanner && IdiomSDKManager.canMaskWord && Data.Answers.Count <= 14)
            {
                LogManager.LogWarning("Banner 可以显示");
                LoadBanner();
            }

            // Surplus answer tiles from an earlier, larger level are hidden in the same way.
            if(IdiomAnswerElementViews.Count > Data.Answers.Count)
            {
                for (int i = Data.Answers.Count; i < IdiomAnswerElementViews.Count; i++)
                {
                    IdiomAnswerElementViews[i].gameObject.SetActiveSilent(false);
                }
            }

            // Holds the coroutine until every asynchronous load has added its view, since the
            // steps below index both lists by position.
            yield return new WaitUntil(()=> {
                return IdiomWordElementViews.Count >= Data.IdiomWords.Count && IdiomAnswerElementViews.Count >= Data.Answers.Count;
            });
            // Loads can finish out of order: position i must hold the view of word i.
            IdiomWordElementViews.Sort((a, b) => a.Index.CompareTo(b.Index));

            // Passing null lets the model choose the first cell to highlight for a fresh level.
            SetSelected(null);

            // The first-level guide is shown once ever: the flag is set and saved immediately. The
            // hand points at the first answer tile.
            if (Data.Level == 1 && !UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.BeginnerGuidFirstLevel)
            {
                UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.BeginnerGuidFirstLevel = true;
                SetBeginnerGuid(0, true, IdiomAnswerElementViews[0].transform.position);
                UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
            }
            Singleton<IdiomModel>.Instance.CheckRandomReward(transform, RandomRewardTransLocation.GameView);
        }

        /// <summary>
        /// 下一关
        /// </summary>
        public void NextLevel()
        {
            // Data must already be null, as the success path leaves it, for Init to build the new
            // level instead of only re-showing the frame.
            Model.CurrentLevel(() =>
            {
                Level.text = ManagerMediator.TextDict.GetString(TextDictType.LevelCount, Model.Level);
                ContextEntranceUtils.StaticStartCoroutine(Init());
            });
        }

        public void GotoLevelEvent()
        {
            // Debug jump: empty input and values of zero or less are rejected with a prompt, and
            // nothing changes.
            if (string.IsNullOrEmpty(LevelInputField.text))
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("请输入关卡等级！！！");
                return;
            }
            int level = LevelInputField.text.ToInt();
            if (level <= 0)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(string.Format("请输入有效关卡，> 0"));
                return;
            }
            // The level is saved before its data is requested. The callback clears Data so that
            // Init rebuilds rather than keeps the old grid.
            Model.Level = level;
            Model.SaveData();
            Model.SetIdiomDataByLevel(Model.Level, () => 
            {
                Level.text = ManagerMediator.TextDict.GetString(TextDictType.LevelCount, Model.Level);
                Data = null;
                ContextEntranceUtils.StaticStartCoroutine(Init());
            });
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public void Restart()
        {
            // Opens a confirmation box. Only its confirm action clears Data and reruns Init, which
            // rebuilds the same level from Model.CurrentIdiomData.
            Singleton<UISignalManager>.Instance.OpenMessageBoxSignal.Dispatch(new OpenMessageBoxCommand.CommandParam(MessageBoxDictType.MessageBox3,
                ()=> {
                    Data = null;
                    ContextEntranceUtils.StaticStartCoroutine(Init());
                }, null, null, ManagerMediator.TextDict.GetString(TextDictType.RestartCurrentLevel), null));
        }

        /// <summary>
        /// 暗示
        /// </summary>
        public void HintEvent()
        {
            // With no hints left, the buy screen opens for item type 1. In the IsNextVersion mode
            // hints are not limited by the count.
            if(Model.HintCount <= 0 && !ConfigManager.AppInfoConfig.IsNextVersion())
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.IdiomBuy,
                    ShowParams = new object[] { 1/*购买道具类型*/},
                });
            }
            else
            {
                // A blocked cell takes no hint unless its word is flagged IsIgnoreBarrier; the
                // player must deblock it first.
                if (Data.IsBarrier(SelectedIndex) && !SelectedIdiomWord.IdiomWord.IsIgnoreBarrier)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.IdiomDontUseHint));
                    return;
                }

                ManagerMediator.AudioManager.PlayAudio(AudioId.Hint);

                bool isAnswerRefresh = false;
                // First choice: the first unused answer tile whose character matches the selected
                // cell's word. It is marked hinted and told to place itself.
                for (int i = 0; i < IdiomAnswerElementViews.Count; i++)
                {
                    if(!IdiomAnswerElementViews[i].IdiomWord.IsUsed && IdiomAnswerElementViews[i].IdiomWord.Word.Equals(SelectedIdiomWord.IdiomWord.Word))
                    {
                        IdiomAnswerElementViews[i].IdiomWord.Hint(true);
                        IdiomAnswerElementViews[i].SetAnswer(true);
                        isAnswerRefresh = true;
                        break;
                    }
                }

                // If no free tile matches, the right character may sit in another unfinished cell
                // as a sign. That tile is taken back with CancelSign and put into the selected
                // cell, and then the cell's idioms are checked.
                if (!isAnswerRefresh)
                {
                    IdiomAnswerElementView idiomAnswerElementView = null;
                    for (var i = 0; i < IdiomWordElementViews.Count; i++)
                    {
                        if (!IdiomWordElementViews[i].IdiomWord.IsDone && IdiomWordElementViews[i].IdiomWord.IsSignWord &&
                            IdiomWordElementViews[i].IdiomWord.SignWord.Equals(SelectedIdiomWord.IdiomWord.Word) &&
                            IdiomWordElementViews[i].IdiomAnswerView != null)
                        {
                            idiomAnswerElementView = IdiomWordElementViews[i].IdiomAnswerView;
                            IdiomWordElementViews[i].CancelSign(false);
                            break;
                        }
                    }

                    if (idiomAnswerElementView != null)
                    {
                        idiomAnswerElementView.IdiomWord.Hint(true);
                        SelectedIdiomWord.SetAnswer(idiomAnswerElementView, true);
                    }
                    CheckIdiom(SelectedIndex);
                }

                // One hint is consumed on both branches, including the IsNextVersion mode where
                // the counter is hidden.
                Model.AddItem((int)ItemType.Hint, -1);
                Refresh();
            }
        }

        /// <summary>
        /// 解释
        /// </summary>
        public void ExplainEvent()
        {

        }

        /// <summary>
        /// 解除格子障碍
        /// </summary>
        public void DeblockingEvent()
        {
            // Deblocking is allowed with a positive count or in the IsNextVersion mode. Otherwise
            // the buy screen opens for item type 2.
            if(Model.DeblockingCount > 0 || ConfigManager.AppInfoConfig.IsNextVersion())
            {
                // Only a blocked cell that does not already ignore its barrier can be deblocked.
                // Anything else shows a prompt and consumes nothing.
                if (!Data.IsBarrier(SelectedIndex) || SelectedIdiomWord.IdiomWord.IsIgnoreBarrier)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.DontDeblockingCell));
                    return;
                }

                // The item is consumed and the counters redrawn before the barrier is cleared.
                // CheckIdiom then runs because the cleared cell may complete an idiom.
                Model.AddItem((int)ItemType.Unlock, -1);
                Refresh();

                SelectedIdiomWord.ClearBarrier();
                CheckIdiom(SelectedIndex);
                ManagerMediator.AudioManager.PlayAudio(AudioId.Hint);
            }
            else
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.IdiomBuy,
                    ShowParams = new object[] { 2/*购买道具类型*/},
                });
            }
        }

        public void Refresh()
        {
            // In the IsNextVersion mode both counters and both buy buttons are hidden and the
            // method stops here.
            if (ConfigManager.AppInfoConfig.IsNextVersion())
            {
                DeblockingBuy.gameObject.SetActiveSilent(false);
                DeblockingCount.transform.parent.gameObject.SetActiveSilent(false);
                HintCount.transform.parent.gameObject.SetActiveSilent(false);
                HintBuy.gameObject.SetActiveSilent(false);
                return;
            }

            // For each item exactly one of the count badge or the buy button is visible: the count
            // when it is above zero, otherwise the buy button.
            bool isDeblockingOpen = Model.DeblockingCount > 0;
            DeblockingBuy.gameObject.SetActiveSilent(!isDeblockingOpen);
            DeblockingCount.transform.parent.gameObject.SetActiveSilent(isDeblockingOpen);
            if (isDeblockingOpen) LanguageManager.SetText(DeblockingCount, Model.DeblockingCount.ToString());

            bool isHintOpen = Model.HintCount > 0 || ConfigManager.AppInfoConfig.IsNextVersion();
            HintCount.transform.parent.gameObject.SetActiveSilent(isHintOpen);

            HintBuy.gameObject.SetActiveSilent(!isHintOpen);
            if (isHintOpen) LanguageManager.SetText(HintCount, Model.HintCount.ToString());
        }

        public void SetSelected(List<int> indexs)
        {
            // After the level is solved, late callbacks such as the recursive checks from barrier
            // clearing cannot move the selection.
            if (_isSuccess)
                return;

            // The indexes of the idiom just checked, or null, go to the model. It returns the cell
            // to select next, and -1 is handled as nothing left to fill.
            int nextAnswerIndex = Model.GetNextAnswerIndex(indexs);

            if (nextAnswerIndex == -1)
            {
                Model.StopCheckRedPackage();
                _isSuccess = true;
                // A fresh group name keeps this reveal loop separate from other queued loops.
                var groupName = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.GroupId).ToString();
                // Groups of cell indexes ordered from top-left to bottom-right. After 0.2 s, each
                // 0.03 s tick turns one group to Answer. The loop runs indexsList.Count times so i
                // stays in range; 5 groups finish in about 0.15 s.
                var indexsList = Model.GetSortIndexsLeftUpToRightDown();
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    var i = 0;
                    ManagerMediator.TaskQueueManager.LoopAction(() =>
                    {
                        for (var k = 0; k < indexsList[i].Count; k++)
                        {
                            IdiomWordElementViews[indexsList[i][k]].SetWord(IdiomWordState.Answer, true, false);
                        }
                        i++;
                    }, () => { return 0.03f; }, true, groupName, indexsList.Count);
                }, 0.2f);
                //重置准备领取红包状态
                Model.CurrentLevelIsUsedReadyRedPacket = false;
                // The per-level red packet counter is reset and the level number advanced before
                // the success screen opens. CurrentLevel(null) asks for the new level's data
                // without a callback.
                Model.CurrentLevelRedPacketCount = 0;
                Model.Level++;
                AllSDKManager.DataReport("level", Model.Level.ToString());
                Model.CurrentLevel(null);
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.PassLevel);
                }, 0.1f);
                Model.LastLevelIsPass = true;
                Selected.gameObject.SetActiveSilent(false);

                // Input is blocked from here until endAction runs.
                Singleton<UIModel>.Instance.UIBlockRaycastShow = true;
                Model.IsEndOpenRed = false;
                bool isPlayEndAction = false;
                // Both the red envelope close callback and the 5.2 s fallback may call this
                // action. The isPlayEndAction flag lets only the first call open the success
                // screen.
                Action endAction = () => {
                    if (isPlayEndAction)
                    {
                        return;
                    }
                    isPlayEndAction = true;
                    Singleton<UIModel>.Instance.IsShowWaitServerResponse = true;
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                    {
                        UIName = UIDefine.Name.IdiomFillInTheBlankSuccess,
                        ShowParams = new object[] { Data, true }
                    });
                    // The success screen is given the finished level's Data. Clearing the field
                    // lets the next Init build the new level.
                    Data = null;
                    Singleton<UIModel>.Instance.UIBlockRaycastShow = false;
                };
                // One second after the win, the red packet flow runs only when all four conditions
                // hold. Otherwise the success screen opens directly.
                ManagerMediator.TaskQueueManager.DelayAction(() => {
                    if (!Model.IsHaveADNoRed && !ConfigManager.AppInfoConfig.IsNextVersion() && RedPacketManager.Instance != null && RedPacketManager.Instance.isHaveRedCash)
                    {
                        Model.AddShowInterstitialPicCount();

                        //上报进度条数据给后端
                        MessageManager.Instance.SendPaymentProgressByBarrier();

                        // Closing the envelope runs endAction. If the model has not set
                        // IsEndOpenRed within 5.2 s, endAction runs anyway.
                        RedPacketManager.Instance.CloseRedEnvelopeAction = endAction;
                        ManagerMediator.TaskQueueManager.DelayAction(() => {
                            if (!Model.IsEndOpenRed)
                            {
                                endAction.Invoke();
                            }
                        }, 5.2f);
                    }
                    else
                    {
                        endAction.Invoke();
                    }
                }, 1);
            }
            else
            {
                // SetSelected() on the view handles the highlight for the new index.
                SelectedIndex = nextAnswerIndex;
                SelectedIdiomWord.SetSelected();
            }
        }

        /// <summary>
        /// Returns true when at least one idiom through the cell was completed correctly. A
        /// direction with no idiom comes back as null, and its flags stay true so it never blocks
        /// the result.
        /// </summary>
        public bool CheckIdiom(int index)
        {
            List<int> horizontalIndexs = Model.GetIdiomIndexs(index, true);
            List<int> verticalIndexs = Model.GetIdiomIndexs(index, false);

            bool horizontalIsDone = true, horizontalIsRight = true;
            bool verticalIsDone = true, verticalIsRight = true;
            if (horizontalIndexs != null)
            {
                var horizontalState = RefreshIdiomState(horizontalIndexs, true);
                horizontalIsDone = horizontalState.IsDone;
                horizontalIsRight = horizontalState.IsRight;
            }
            if (verticalIndexs != null)
            {
                var verticalState = RefreshIdiomState(verticalIndexs, false);
                verticalIsDone = verticalState.IsDone;
                verticalIsRight = verticalState.IsRight;
            }
            // A finished but wrong idiom in either direction returns false before the selection
            // moves, so the player stays on the wrong entry.
            if ((verticalIndexs != null && verticalIsDone && !verticalIsRight) || (horizontalIndexs != null && horizontalIsDone && !horizontalIsRight))
            {
                return false;
            }
            else if (horizontalIndexs != null && (!horizontalIsDone || horizontalIsRight))
            {
                SetSelected(horizontalIndexs);
            }
            else if (verticalIndexs != null && (!verticalIsDone || verticalIsRight))
            {
                SetSelected(verticalIndexs);
            }
            else
            {
                SetSelected(null);
            }

            // Each right direction counts once. A cell that completes both idioms adds 2 to
            // TotalRightIdiomCount, starts two coin bursts and calls SetCombo twice.
            if ((verticalIndexs != null && verticalIsRight) || (horizontalIndexs != null && horizontalIsRight))
            {
                int addCount = 0;
                var verticalChanger = (verticalIndexs != null && verticalIsRight);
                var horizontalChanger = (horizontalIndexs != null && horizontalIsRight);
                addCount += verticalChanger ? 1 : 0;
                addCount += horizontalChanger ? 1 : 0;
                Model.TotalRightIdiomCount += addCount;

                if (verticalChanger)
                {
                    // Coins start from the fourth cell of the idiom's index list.
                    var world = IdiomWordElementViews[verticalIndexs[3]].transform;
                    PlayYuanBao(world);
                }
                if (horizontalChanger)
                {
                    var world = IdiomWordElementViews[horizontalIndexs[3]].transform;
                    PlayYuanBao(world);
                }

                for (var i = addCount; i != 0; i--)
                {
                    SetCombo();
                }

                // Checked only when something was solved, after the counters above are updated.
                Model.CheckRedPackage();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the model's done and right state for the given cells and applies its visuals.
        /// </summary>
        public IdiomState RefreshIdiomState(List<int> indexs, bool isHorizontal, bool isClearBarrier = false)
        {
            // The model decides whether the cells form a finished and correct idiom.
            var idiomState = Model.GetIdiomState(indexs);
            if (idiomState.IsRight)
            {
                // A right idiom clears the barriers the model lists for the crossing direction.
                // Each cleared cell is checked again, which can recurse through CheckIdiom and
                // this method.
                List<int> clearBarrierIndexs = Model.GetClearBarrierIndexs(indexs, !isHorizontal);
                for (int j = 0; j < clearBarrierIndexs.Count; j++)
                {
                    IdiomWordElementViews[clearBarrierIndexs[j]].ClearBarrier();
                    CheckIdiom(clearBarrierIndexs[j]);
                }
            }

            if (idiomState.IsDone)
            {
                for (int i = 0; i < indexs.Count; i++)
                {
                    // A right idiom marks every cell done. A wrong one only flags the cells
                    // Data.IsAnswer reports, with the error sound, and leaves the other cells
                    // untouched.
                    if (idiomState.IsRight || Data.IsAnswer(indexs[i]))
                    {
                        if (idiomState.IsRight)
                        {
                            IdiomWordElementViews[indexs[i]].IdiomWord.Done(true);
                        }
                        else if (Data.IsAnswer(indexs[i]))
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Error);
                            IdiomWordElementViews[indexs[i]].SetWord(IdiomWordState.Error, true, false);
                        }
                        else
                        {
                            IdiomWordElementViews[indexs[i]].SetWord(IdiomWordState.Exist, true, false);
                        }
                    }
                }

                var groupName = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.GroupId).ToString();

                int index = 0;
                // The sort is in place, so the caller's list is reordered too. The reveal then
                // runs in index order.
                indexs.Sort();
                if (idiomState.IsRight)
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Right);
                    // Only a right idiom is animated: one cell turns to Answer every 0.08 s, so a
                    // 4-cell idiom takes about 0.32 s. Wrong cells were already set above without
                    // delay.
                    ManagerMediator.TaskQueueManager.LoopAction(() =>
                    {
                        IdiomWordState state;

                        if (idiomState.IsRight || Data.IsAnswer(indexs[index]))
                        {

                            if (idiomState.IsRight)
                            {
                                state = IdiomWordState.Answer;
                            }
                            else if (Data.IsAnswer(indexs[index]))
                            {
                                state = IdiomWordState.Error;
                                ManagerMediator.AudioManager.PlayAudio(AudioId.Error);
                            }
                            else
                            {
                                state = IdiomWordState.Exist;
                            }

                            IdiomWordElementViews[indexs[index]].SetWord(state, true, false);
                        }
                        index++;
                    }, () => { return 0.08f; }, true, groupName, indexs.Count);
                }
            }
            return idiomState;
        }

        int redTime = -1;

        public void SetBeginnerGuid(int index, bool isShow, Vector2 postion)
        {
            // Model.IsOpenBeginner records whether a guide is up for the rest of the game code.
            Model.IsOpenBeginner = isShow;

            // At most one guide is shown, the one at index, and only when isShow is true. An index
            // of -1 or a false isShow hides them all.
            for (int i = 0; i < IdiomBeginnerGuidViews.Length; i++)
            {
                if (i == index && isShow)
                {
                    // The second argument is true only for the first guide.
                    IdiomBeginnerGuidViews[i].Show(postion, index == 0);
                }
                else
                {
                    IdiomBeginnerGuidViews[i].Hide();
                }
            }
        }

        private void LoadBanner()
        {
            // In the IsNextVersion mode no banner is requested.
            if (ConfigManager.AppInfoConfig.IsNextVersion())
            {
                return;
            }
            
            IdiomSDKManager.loadBannerAd();
        }

        IEnumerator DelayCall()
        {
            yield return new WaitForSeconds(3);
            if (!IdiomSDKManager.readyBannerAd())
            {
                IdiomSDKManager.showBannerAdRect();
            }
        }

        /// <summary>
        /// Number of coin bursts started this level; Init resets it. Each burst is four coins, so
        /// the total shown is _count * 4.
        /// </summary>
        int _count = 0;
        public void PlayYuanBao(Transform world)
        {
            int i = 0;

            // Every burst shares this group id with the other bursts.
            string groupId = "PlayYuanBao";
            _count++;
            // Spawns four coins 0.2 s apart. Their indexes 0 to 3 set their draw order and mark
            // the last one.
            ManagerMediator.TaskQueueManager.LoopAction(() =>
            {
                CreateYuanBao(world, i);
                i++;
            }, () => { return 0.2f; }, true, groupId, 4);
        }

        private void CreateYuanBao(Transform world, int index)
        {
            // The coin is created under Panel so its position can be given in Panel space.
            RInstancePrefabLoader.Load(PathUtils.IdiomYuanBaoEffectResourcePath, true, Panel, (isOk, obj) => {
                if (isOk)
                {
                    GameObject yuanbao = obj as GameObject;

                    // Starts at the cell's position converted into Panel space and offset by (37,
                    // -37). For example, a cell at Panel point (200, 300) starts its coin at (237,
                    // 263).
                    yuanbao.transform.localPosition = Panel.InverseTransformPoint(world.position) + new Vector3(37, -37, 0);
                    yuanbao.transform.localScale = new Vector3(0.28f, 0.28f, 0.28f);
                    yuanbao.SetActiveSilent(true);
                    // Earlier coins draw above later ones: coin 0 gets order 10, down to order 7
                    // for coin 3.
                    yuanbao.transform.GetComponent<SetOrderInLayerComponent>().SetOrderInLayer(true, 10 - index);
                    Vector3[] path = new Vector3[3];
                    path[0] = yuanbao.transform.localPosition;
                    path[2] = YuanBao.localPosition;
                    // The middle control point sits 100 left of and 150 above the start, so the
                    // Catmull-Rom path arcs up before reaching the counter.
                    path[1] = new Vector3(path[0].x - 100, path[0].y + 150, 0);

                    var tweener = yuanbao.transform.DOLocalPath(path, 1, PathType.CatmullRom, PathMode.Full3D, 10).OnComplete(() =>
                    {
                        GameObjectHelper.Destroy(yuanbao);
                        YuanBaoNums.gameObject.SetActiveSilent(true);
                        // Every landing writes the burst total rather than adding one per coin.
                        // After two bursts each coin sets the counter to 8.
                        Model.LevelYuanBao = _count * 4;
                        // For the last coin the spine object is switched off before being switched
                        // back on and re-initialised below.
                        if (index == 3)
                        {
                            YuanBaoSpine.gameObject.SetActiveSilent(false);
                        }
                        YuanBaoNums.text = Model.LevelYuanBao.ToString();
                        YuanBaoSpine.gameObject.SetActiveSilent(true);
                        YuanBaoSpine.Initialize(true);

                        ManagerMediator.AudioManager.PlayAudio(AudioId.Gold);
                    });
                    tweener.SetEase(Ease.InCubic);
                    // The coin turns once in the 1 s flight and grows to 0.45 scale during its
                    // last 0.2 s.
                    yuanbao.transform.DORotate(new Vector3(0, 0, -360), 1, RotateMode.FastBeyond360).SetEase(Ease.InCubic);
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        yuanbao.transform.DOScale(new Vector3(0.45f, 0.45f, 0.45f), 0.2f);
                    }, 0.8f);
                }
            });
        }

        /// <summary>
        /// Pools reused across levels. After Init, IdiomWordElementViews[i] is the view of word i,
        /// which CheckIdiom, HintEvent and SelectedIdiomWord rely on. Views beyond the level's
        /// counts stay hidden.
        /// </summary>
        public List<IdiomWordElementView> IdiomWordElementViews = new List<IdiomWordElementView>();
        public List<IdiomAnswerElementView> IdiomAnswerElementViews = new List<IdiomAnswerElementView>();

        public void SetCombo()
        {
            // The combo continues only while the previous run of the fill tween is still going.
            // For example, two right idioms inside one bar run show 1 then 2, and the next one
            // after the bar stops shows 1.
            if (comboProgressFillTween.TweenData.IsActing)
            {
                comboCounter++;
            }
            else
            {
                comboCounter = 1;
            }

            comboProgressBar.SetActiveSilent(true);
            // The bar restarts from x = 0 on every call. Listeners are replaced, not stacked, so
            // one handler hides the bar when the run ends.
            comboProgressFillTween.KillActing();
            comboProgressFillTween.transform.localPosition = new Vector3(0, comboProgressFillTween.transform.localPosition.y, comboProgressFillTween.transform.localPosition.z);
            comboProgressFillTween.PerformActing();
            comboProgressFillTween.OnStop.RemoveAllListeners();
            comboProgressFillTween.OnStop.AddListener(() =>
            {
                comboProgressBar.SetActiveSilent(false);
            });

            HandleComboEffect();
        }

        private void HandleComboEffect()
        {
            // Kill(false) skips the OnComplete shrink, so the scale is set back to 1 by hand
            // before the new pulse starts.
            if (comboTextTween != null && comboTextTween.IsPlaying())
            {
                comboTextTween.Kill(false);
                comboText.localScale = Vector3.one;
            }

            comboNum.bmpText = comboCounter.ToString();
            // Pulses the combo number to scale 2 over 0.5 s, then back to 1 over another 0.5 s.
            comboTextTween = comboText.DOScale(2, 0.5f).OnComplete(
                () =>
                {
                    comboText.DOScale(1, 0.5f);
                });
        }
    }
}
