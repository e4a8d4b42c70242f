/*
 * Drives the result screen shown after a fill-in-the-blank round, in two modes chosen by IsMain.
 * The main mode credits and animates a coin reward, previews progress toward the next role
 * template and may raise a promote popup. The other mode shows the challenge time, a timed box or
 * word reward, and continue or finish buttons. InitAfterShow builds either mode from show
 * parameters kept in StateKeepParam, and delayed TaskQueueManager actions sequence the animations.
 * NextLevelEvent goes through showAdEnd, which closes this screen and signals the level views to
 * refresh and advance.
 */
using System;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using DG.Tweening;
using Spine.Unity;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using EventTriggerListener = com.bribevex.SDK.UI.EventTriggerListener;
using Image = UnityEngine.UI.Image;
using Random = UnityEngine.Random;
using Text = UnityEngine.UI.Text;
using Tween = com.bribevex.SDK.Tween;

namespace com.bribevex.Context.Game.Idiom
{
    public partial class IdiomFillInTheBlankSuccessUIView : IdiomBaseUIView
    {
        [AutoUIInject("Home")] public EventTriggerListener Home;

        [AutoUIInject("NextLevel")] public EventTriggerListener NextLevel;
        /// <summary>
        /// End point of the TiLi consume effect that showAdEnd plays from the title bar's TiLi
        /// icon.
        /// </summary>
        [AutoUIInject("NextLevel/Icon")] public Transform NextLevelIcon;

        [AutoUIInject("IdiomsScrollView")] public IdiomScrollView IdiomView;

        [AutoUIInject("Title/Main")] public GameObject TitleMain;
        [AutoUIInject("Title/TiaoZhan")] public GameObject TitleTiaoZhan;

        [AutoUIInject("Title/Main/Level")] public Text Level;

        [AutoUIInject("TiaoZhan")] public GameObject TiaoZhan;
        [AutoUIInject("TiaoZhan/TiaoZhanTime/Value")] public Text TiaoZhanTime;
        [AutoUIInject("TiaoZhan/Reward")] public GameObject Reward;
        [AutoUIInject("TiaoZhan/Reward/Icon")] public Tween RewardTween;
        [AutoUIInject("TiaoZhan/Reward/Icon")] public Image RewardIcon;
        [AutoUIInject("TiaoZhan/Continue")] public EventTriggerListener Continue;
        [AutoUIInject("TiaoZhan/Finish")] public EventTriggerListener Finish;

        [AutoUIInject("Tip")] public Image Tip;

        [AutoUIInject("IdiomUITitleElementView")] public IdiomUITitleElementView IdiomUITitleView;

        [AutoUIInject("OpenPreviewView")] public GameObject OpenPreviewView;
        [AutoUIInject("OpenPreviewView/Slider")] public Slider Slider;
        [AutoUIInject("OpenPreviewView/Hint")] public Text Hint;
        /// <summary>
        /// RefreshOpenPreviewView writes to indices 0 and 1, so this array needs at least two
        /// elements.
        /// </summary>
        [AutoUIInject("OpenPreviewView/NextLevel?", 1, 2)]
        public OpenPreviewLevelElementView[] OpenPreviewLevelViews;

        [AutoUIInject("Mask")] public GameObject Mask;
        [AutoUIInject("IdiomExplainMask")] public GameObject IdiomExplainMask;

        [AutoUIInject("PromotePopup")] public GameObject PromotePopup;
        [AutoUIInject("PromotePopup/IconPlayer")] public GameObject PromotePopupPlayer;
        [AutoUIInject("PromotePopup/IconPlayer/Player")] public SkeletonGraphic PromotePopupPlayerSpine;
        [AutoUIInject("PromotePopup/IconHome")] public Image PromotePopupIconHome;
        [AutoUIInject("PromotePopup/IconTankeCard")] public Image PromotePopupIconTankeCard;
        [AutoUIInject("PromotePopup/Sure")] public EventTriggerListener PromotePopupSure;
        [AutoUIInject("PromotePopup/Cancel")] public EventTriggerListener PromotePopupCancel;
        [AutoUIInject("PromotePopup/Hint")] public Text PromotePopupHint;

        [AutoUIInject("IdiomExplain")] public IdiomExplainElementView IdiomExplainView;

        [AutoUIInject("Reward/Panel")] public GameObject RewardYuanBao;
        [AutoUIInject("Reward")] public Transform RewardPanel;
        [AutoUIInject("Reward/Panel/Icon")] public Transform RewardYuanBaoIcon;
        [AutoUIInject("RewardMask")] public EventTriggerListener CloseRewardYuanBao;
        [AutoUIInject("Reward/Panel/Value")] public Text RewardYuanBaoNums;
        [AutoUIInject("Reward/Panel/Spine")] public SkeletonGraphic RewardSpine;

        [AutoUIInject("RedPacket/CashBtn")] public EventTriggerListener CashBtn;
        [AutoUIInject("RedPacket/Progress")] public Image Progress;
        [AutoUIInject("RedPacket/Percent")] public LinkImageText Percent;

        /// <summary>
        /// Selects the main-level mode when true and the challenge mode when false; it is restored
        /// from StateKeepParam when the screen is reopened by going back.
        /// </summary>
        public bool IsMain = false;

        /// <summary>
        /// Cleared by InitAfterShow when an interstitial has just played, so the promote popup in
        /// RefreshTip skips its own interstitial.
        /// </summary>
        private bool isShow = true;

        private static TextDictType[] _yangChengTextDictTypes =
            {TextDictType.XiuWei, TextDictType.XianJing, TextDictType.XunXian};

        /// <summary>
        /// Indexed by the integer value of a role's Type, so the entry order must match that enum's
        /// numbering; the same holds for _tipSpriteIds.
        /// </summary>
        private static TextDictType[] _textDictTypes =
        {
            TextDictType.NoEnoughTiShengXiuWei, TextDictType.NoEnoughTiShengJingJie, TextDictType.NoEnoughXunXian
        };

        private static SpriteId[] _tipSpriteIds =
        {
            SpriteId.Image_JieSuan_TiShi_JinSheng, SpriteId.Image_JieSuan_TiShi_TiSheng,
            SpriteId.Image_JieSuan_TiShi_XianYou
        };

        /// <summary>
        /// Runs each time the screen is shown. An interstitial plays only when the count from
        /// GetShowInterstitialPicCount exceeds the configured threshold. The count is then reset, and
        /// isShow is cleared so RefreshTip does not queue a second interstitial in the same visit.
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            ManagerMediator.AudioManager.PlayAudio(AudioId.PassLevelFirwords);
            Model.ShowNative(300);
            isShow = true;
            if (Model.isShowInterstitialPic)
            {
                Model.isShowInterstitialPic = false;
                if(Model.GetShowInterstitialPicCount() > ConfigManager.AppInfoConfig.GetOpenAdByRedViewCount())
                {
                    isShow = false;
                    Model.ShowInterstitialPic("IdiomfillBlankSuccess");
                    Model.ReSetShowInterstitialPicCount();
                }                
            }

            IdiomData idiomData;
            // On a fresh open the parameters come from ShowParams and are copied into
            // StateKeepParam. A reopen by going back reads them from StateKeepParam, so both paths
            // rebuild the same screen.
            if (!IsBackOpen)
            {
                idiomData = ShowParams.GetParam(0, (IdiomData)null);
                StateKeepParam.SetParam(0, idiomData);
                IsMain = ShowParams.GetParam(1, false);
                StateKeepParam.SetParam(1, IsMain);
            }
            else
            {
                idiomData = StateKeepParam.GetParam(0, (IdiomData)null);
                IsMain = StateKeepParam.GetParam(1, false);
            }

            Refresh();

            // The explain view, popup and masks start hidden; RefreshTip turns the popup and Mask
            // on later.
            GameObjectHelper.SetActiveSilent(IdiomExplainView.RectTransform.gameObject, false);
            GameObjectHelper.SetActiveSilent(PromotePopup, false);
            GameObjectHelper.SetActiveSilent(Mask, false);
            GameObjectHelper.SetActiveSilent(IdiomExplainMask, false);

            IdiomView.Init(this, idiomData);
            
            IdiomSDKManager.removeBannerAd();

            GameObjectHelper.SetActiveSilent(OpenPreviewView, IsMain);

            // Main-only and challenge-only widgets are toggled as opposite pairs, so exactly one
            // of each pair is visible.
            GameObjectHelper.SetActiveSilent(NextLevel.gameObject, IsMain);
            GameObjectHelper.SetActiveSilent(Tip.gameObject, IsMain);
            GameObjectHelper.SetActiveSilent(TiaoZhan, !IsMain);
            GameObjectHelper.SetActiveSilent(TitleMain.gameObject, IsMain);
            GameObjectHelper.SetActiveSilent(TitleTiaoZhan.gameObject, !IsMain);
            // The reward panel and its close mask start hidden even in main mode;
            // ShowRewardYuanBao turns them back on right after.
            GameObjectHelper.SetActiveSilent(RewardPanel.gameObject, false);
            GameObjectHelper.SetActiveSilent(CloseRewardYuanBao.gameObject, false);
            if (IsMain)
            {
                IdiomView.RectTransform.anchoredPosition = new Vector2(IdiomView.Transform.localPosition.x, -347);
                // In main mode idiomData must be non-null, because its idiom count sets the size
                // of the coin reward.
                ShowRewardYuanBao(idiomData.Idioms.Count);
                RefreshOpenPreviewView();

                // Model.Level minus one is the level number shown here and used throughout the
                // preview calculations.
                Level.text = ManagerMediator.TextDict.GetString(TextDictType.LevelCount, Model.Level - 1);
            }
            else
            {
                GameObjectHelper.SetActiveSilent(Reward.gameObject, false);
                // Exactly one of Continue and Finish is shown: Continue while fewer than three
                // challenges are used, Finish from three on.
                GameObjectHelper.SetActiveSilent(Continue.gameObject, Model.IdiomActivity.TiaoZhanTimes < 3);
                GameObjectHelper.SetActiveSilent(Finish.gameObject, Model.IdiomActivity.TiaoZhanTimes >= 3);
                IdiomView.RectTransform.anchoredPosition = new Vector2(IdiomView.Transform.localPosition.x, -225);


                TiaoZhanTime.text = ManagerMediator.TextDict.GetString(TextDictType.IdiomTiaoZhanTime,
                    SystemTimeManager.GetTimeHourMinuteSecondFormat(Model.IdiomActivity.TiaoZhanUseTimeXianShi));
                
                // The reward check runs half a second after showing, so the screen is visible
                // before the box or word reward appears.
                ManagerMediator.TaskQueueManager.DelayAction(() => TiaoZhanRewardEffect(), 0.5f);
            }
            RefreshProgressAndPercent();
        }


        /// <summary>
        /// Progress values use 10000 as full. For example, 2550 gives a fill of 0.255 and the text
        /// "25.5%", and 5000 gives "50%" because the "0.##" format drops trailing zeros.
        /// </summary>
        public void RefreshProgressAndPercent()
        {
            int id = Model.GetCurTiXianData();
            BallPlayerInfo.PaymentProgressData curData;
            // With no progress data a zero entry is used, so the bar is empty and reads "0%".
            // Otherwise the id from GetCurTiXianData must be a valid index into the list.
            if(Model.paymentProgressData.Count == 0)
            {
                curData = new BallPlayerInfo.PaymentProgressData();
                curData.progress = 0;
            }else
            {
                curData = Model.paymentProgressData[id];
            }
            Progress.fillAmount = curData.progress / 10000f;
            Percent.text = $"{(curData.progress / 100f).ToString("0.##")}%";
        }

        public void Refresh()
        {
            IdiomUITitleView.Refresh(this.ToString());
        }

        /// <summary>
        /// Shows the tip icon when a role template is available. It opens the promote popup only
        /// when that template id is higher than the saved PromotePopupId, so each template raises
        /// the popup once.
        /// </summary>
        public void RefreshTip()
        {
            TableTemplateRole info = Model.GetYangChengTemplate();
            GameObjectHelper.SetActiveSilent(Tip.gameObject, info != null);
            if (info == null) return;
            if (info.TemplateId <= Model.PromotePopupId) return;

            // The id is saved before the popup opens, so the popup does not open again for this
            // template on later visits.
            Model.PromotePopupId = info.TemplateId;
            Model.SaveData();

            RSpriteLoader.SetSprite(Tip, _tipSpriteIds[(int)info.Type]);

            GameObjectHelper.SetActiveSilent(PromotePopup, true);
            GameObjectHelper.SetActiveSilent(Mask, true);
            GameObjectHelper.SetActiveSilent(PromotePopupPlayer, info.Type == IdiomYangChengType.PLAYER);
            GameObjectHelper.SetActiveSilent(PromotePopupIconHome.gameObject, info.Type == IdiomYangChengType.HOME);
            GameObjectHelper.SetActiveSilent(PromotePopupIconTankeCard.gameObject, info.Type == IdiomYangChengType.TANKE_CARD);
            // Skipped when InitAfterShow already played an interstitial during this visit.
            if (isShow)
            {
                Model.ShowInterstitialPic("IdiomfillSuccessPromotePopup");
            }
            switch (info.Type)
            {
                case IdiomYangChengType.PLAYER:
                    Model.SetYangChengSpine(PromotePopupPlayerSpine, info.Level);
                    LanguageManager.SetText(PromotePopupHint, ManagerMediator.TextDict.GetString(TextDictType.BackHomeCanTiShengXiuWei));
                    break;
                case IdiomYangChengType.HOME:
                    Model.SetYangChengIcon(PromotePopupIconHome, "Home", "Home", info.Level);
                    LanguageManager.SetText(PromotePopupHint, ManagerMediator.TextDict.GetString(TextDictType.BackHomeCanTiShengJingJie));
                    break;
                // The TANKE_CARD case sets only the hint; its icon was made visible above and
                // keeps its current sprite.
                case IdiomYangChengType.TANKE_CARD:
                    LanguageManager.SetText(PromotePopupHint, ManagerMediator.TextDict.GetString(TextDictType.BackHomeCanXunXian));
                    break;
            }
        }

        /// <summary>
        /// Fills the two preview slots and the slider for progress toward the role template after
        /// the one just completed. The whole panel is hidden when there is no such template.
        /// </summary>
        public void RefreshOpenPreviewView()
        {
            TableTemplateRole roleInfo = Model.GetNextLevelTemplateRole(Model.Level - 1);
            GameObjectHelper.SetActiveSilent(OpenPreviewView, roleInfo != null);
            if (roleInfo == null) return;
            // A following template exists only if the table has a row at TemplateId + 1; otherwise
            // -1 marks the current template as the last.
            int nextId = ManagerMediator.DataManager.IsTableContainsRow<TableTemplateRole>(roleInfo.TemplateId + 1)
                ? roleInfo.TemplateId + 1 : -1;
            float targetValue = 0f;
            // Levels still needed to reach roleInfo's FinishLevel. For example, FinishLevel 20
            // with a displayed level of 15 gives 5, which is passed into the hint text.
            int deltaLevel = roleInfo.FinishLevel - (Model.Level - 1);
            if (nextId == -1)
            {
                OpenPreviewLevelViews[0].Init(-1);
                OpenPreviewLevelViews[1].Init(roleInfo.TemplateId);
                // For the last template the first slot is hidden and the slider can nearly fill:
                // 15 of 20 levels gives 0.75 × 0.9 = 0.675.
                targetValue = MathUtils.SafeDivideFloat(Model.Level - 1, roleInfo.FinishLevel) * 0.9f;
            }
            else
            {
                TableTemplateRole nextRoleInfo =
                    ManagerMediator.DataManager.GetTableData<TableTemplateRole>(roleInfo.TemplateId + 1);
                OpenPreviewLevelViews[0].Init(roleInfo.TemplateId);
                OpenPreviewLevelViews[1].Init(nextRoleInfo.TemplateId);
                // With a following template the bar stays in the first part of the track. 15 of 20
                // gives 0.45, level 0 is raised to 0.1, and a full 20 of 20 gives 0.6, which is
                // capped at 0.55.
                targetValue = Mathf.Clamp((float)(Model.Level - 1) / roleInfo.FinishLevel * 0.6f, 0.1f, 0.55f);
            }

            LanguageManager.SetText(Hint,
                ManagerMediator.TextDict.GetString(_textDictTypes[(int)roleInfo.Type], deltaLevel));

            Slider.value = targetValue;
        }

        private void ShowTuiA()
        {
            if (Model.Level <= 10)
            {
                return;
            }
            ConfigManager.AppInfoConfig.GetAppIsTurn();
        }


        /// <summary>
        /// With no TiLi left, it opens the get-TiLi screen instead of advancing. Every other path
        /// goes through showAdEnd, and at level 11 an iOS store review may be requested first.
        /// </summary>
        public void NextLevelEvent()
        {
            if (Model.TiLi <= 0)
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                {
                    UIName = UIDefine.Name.IdiomGetTiLi,
                });
                return;
            }

            if (ConfigManager.AppInfoConfig.IsNextVersion())
            {
                showAdEnd();
                return;
            }
            if (Model.Level == 11)
            {
                if (!ConfigManager.AppInfoConfig.IsNextVersion() && ConfigManager.AppInfoConfig.GetAppIsIOSScore())
                {
                    AllSDKManager.RequestStoreReview();
                    showAdEnd();

                    return;
                }
            }
            showAdEnd();
            // Shows the static coin icon again; CreateYuanBao hides it while the coin animation
            // runs.
            GameObjectHelper.SetActiveSilent(RewardYuanBaoIcon.gameObject, true);
        }

        /// <summary>
        /// Blocks UI raycasts, passes -1 to SetTiLi and plays the TiLi consume effect. After 1.1
        /// seconds it unblocks input and closes this screen, then dispatches the main, fill and
        /// next-level signals in that order. It may finally load a banner.
        /// </summary>
        private void showAdEnd()
        {
            Singleton<UIModel>.Instance.UIBlockRaycastShow = true;
            Model.SetTiLi(-1);
            ManagerMediator.UIDynamicEffectManager
                .Open(UIDynamicEffectName.ConsumeTiLi)
                .Play((viewGameObject) =>
                    {
                        if (null == viewGameObject)
                        {
                        }
                    }, null, IdiomUITitleView.TiLiIcon,
                    NextLevelIcon);
            // The delay lets the consume effect play before the screen closes and the next level
            // is requested.
            ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    Singleton<UIModel>.Instance.UIBlockRaycastShow = false;
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);

                    SignalManager.ViewSignalManager.IdiomMainUIRefreshSignal.Dispatch();
                    Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillUIRefreshSignal.Dispatch();
                    SignalManager.ViewSignalManager.IdiomFillInTheBlankNextLevelSignal.Dispatch();
                    if(ConfigManager.AppInfoConfig.IsNextVersion())
                    {
                        return;
                    }
                    if (IdiomSDKManager.canShowBanner && !IdiomSDKManager.canMaskWord)
                    {
                        IdiomSDKManager.loadBannerAd();
                    }
                }
                , 1.1f);
        }


        /// <summary>
        /// Stopping the "PlayYuanBao" group keeps the coin loop from spawning more coins after the
        /// screen is hidden.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            IdiomSDKManager.cleanNative();
            IdiomSDKManager.loadNative();
            IdiomSDKManager.isShowNative = false;
            Model.IsNeedShowNative = false;
            LogManager.LogInfo("cleanNative called");
            ManagerMediator.TaskQueueManager.StopGroup("PlayYuanBao");
        }

        #region 挑战

        /// <summary>
        /// A box reward is given when the challenge time is at most 60, in the same units shown in
        /// TiaoZhanTime; otherwise a word reward is given. The box bounces, switches to its open
        /// sprite after 1.2 seconds, then hides 0.2 seconds later and opens the reward screen.
        /// </summary>
        private void TiaoZhanRewardEffect()
        {
            bool isGetReward = Model.IdiomActivity.TiaoZhanUseTimeXianShi <= 60;
            GameObjectHelper.SetActiveSilent(Reward.gameObject, isGetReward);
            // IsGetWord is reset here, and GetWordReward sets it again only on the word path.
            Model.IdiomActivity.IsHaveBox = isGetReward;
            Model.IdiomActivity.IsGetWord = false;
            if (isGetReward)
            {
                RSpriteLoader.SetSprite(RewardIcon, SpriteId.Image_DaBaoXiang_Guan);

                PlayRewardTween();
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    RSpriteLoader.SetSprite(RewardIcon, SpriteId.Image_DaBaoXiang_Kai);
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        GameObjectHelper.SetActiveSilent(Reward.gameObject, false);
                        GetTiaoZhanReward();
                    }, 0.2f);
                }, 1.2f);
            }
            else
            {
                GetWordReward();
            }
        }


        private void PlayRewardTween()
        {
            // All tween settings are assigned before PerformActing so the run uses them: a scale
            // from 0.4 to 1 in 0.45-second yoyo steps.
            RewardTween.TweenData.Time = 0.45f;
            RewardTween.TweenData.From = new Vector2(0.4f, 0.4f);
            RewardTween.TweenData.To = Vector2.one;
            RewardTween.TweenData.LoopType = LoopType.Yoyo;
            RewardTween.TweenData.DoTweenType = Ease.OutSine;
            RewardTween.TweenData.TweenCount = 3;
            RewardTween.PerformActing();
        }

        private void GetTiaoZhanReward()
        {
            int tableId = Model.IdiomActivity.GetTiaoZhanRewardTemplateId();
            TableTemplateTiaoZhan tableData = ManagerMediator.DataManager.GetTableData<TableTemplateTiaoZhan>(tableId);
            // When the activity gives no matching table row, no reward screen opens.
            if (tableData == null) return;
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                ShowParams = new object[] {tableData.ItemId, tableData.Count}
            });
        }

        /// <summary>
        /// Picks a random idiom from the word table, with Random.Range's upper bound excluded so
        /// the index is valid, and records it in the activity. The reward screen gets the fixed
        /// word item id, an amount of 1, -1 and the chosen idiom text, or null when there is no
        /// table.
        /// </summary>
        public void GetWordReward()
        {
            Model.IdiomActivity.IsGetWord = true;
            TableTemplateDianGuWord tableData = Model.IdiomActivity.GetIdiomDianGuWord();
            int index = -1;
            if (tableData != null)
            {
                index = Random.Range(0, tableData.Idiom.Length);
                Model.IdiomActivity.SetIdiomDianGuDictionary(tableData, index);
            }

            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                ShowParams = new object[] {IdiomActivity.IdiomDianGuWordItemId, 1f, -1, index == -1 ? null : tableData.Idiom[index].ToString()}
            });
        }

        public void ContinueEvent()
        {
            // Plays a rewarded video: StartTiaoZhanEvent runs on success, and ShowVideoFail closes
            // this screen.
            IdiomSDKManager.ShowVideo(StartTiaoZhanEvent, ShowVideoFail, "", "");
        }


        public void StartTiaoZhanEvent()
        {
            AllSDKManager.RewardReport("rewardSuccess", "fillInTheBlankSuccessTiaoZhanStart");
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomGetTiShi,
            });
        }

        private void ShowVideoFail()
        {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        #endregion

        #region 结算返砖块

        /// <summary>
        /// Credits item 1 with whatever LevelYuanBao held on entry, then uses 4 × count only for
        /// the label. For example, 5 idioms show 20, and LevelYuanBao is then zeroed. The panel
        /// closes itself after 2 seconds unless CloseRewardYuanBaoEvent cancels that first, and
        /// both paths end in RefreshTip. The coin animation starts after 0.5 seconds.
        /// </summary>
        private void ShowRewardYuanBao(int count)
        {
            Model.AddItem(1, Model.LevelYuanBao);
            GameObjectHelper.SetActiveSilent(CloseRewardYuanBao.gameObject, true);
            GameObjectHelper.SetActiveSilent(RewardPanel.gameObject, true);
            GameObjectHelper.SetActiveSilent(RewardYuanBao, true);
            GameObjectHelper.SetActiveSilent(RewardSpine.gameObject, false);
            Model.LevelYuanBao = 4 * count;
            TableTemplateItem item = ManagerMediator.DataManager.GetTableData<TableTemplateItem>(1);
            RewardYuanBaoNums.text = ManagerMediator.TextDict.GetString(TextDictType.HuoDe, Model.LevelYuanBao) + item.Name;
            Model.LevelYuanBao = 0;
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                GameObjectHelper.SetActiveSilent(CloseRewardYuanBao.gameObject, false);
                GameObjectHelper.SetActiveSilent(RewardYuanBao, false);
                RefreshTip();
            }, 2f, "ShowRewardYuanBao");
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                PlayYuanBao();
            }, 0.5f);
        }

        /// <summary>
        /// Stopping the "ShowRewardYuanBao" group cancels the pending auto-close, so RefreshTip
        /// runs only once.
        /// </summary>
        public void CloseRewardYuanBaoEvent()
        {
            ManagerMediator.TaskQueueManager.StopGroup("ShowRewardYuanBao");
            GameObjectHelper.SetActiveSilent(CloseRewardYuanBao.gameObject, false);
            GameObjectHelper.SetActiveSilent(RewardYuanBao, false);
            RefreshTip();
        }

        /// <summary>
        /// Spawns four coins 0.2 s apart, the first immediately, with indices 0 to 3. CreateYuanBao
        /// uses index 3 as the final coin.
        /// </summary>
        public void PlayYuanBao()
        {
            int index = 0;
            const string groupName = "PlayYuanBao";
            ManagerMediator.TaskQueueManager.LoopAction(() =>
                {
                    // The captured counter is passed by value, so each asynchronous load callback
                    // keeps the index it was created with.
                    CreateYuanBao(index++);
                }, () => 0.2f,
                isImmediateDoCurrentItemAction: true, groupName: groupName, maxDoCount: 4);
        }

        private void CreateYuanBao(int index)
        {
            // Loads a coin prefab under RewardPanel. It starts 110 units below the static icon and
            // flies along a 0.8-second path to RewardSpine.
            RInstancePrefabLoader.Load(PathUtils.IdiomYuanBaoEffectResourcePath, true, RewardPanel,
                 (isOk, obj) =>
            {
                if (isOk)
                {
                    GameObject yuanbao = (GameObject)obj;
                    yuanbao.transform.localPosition = RewardYuanBaoIcon.localPosition - new Vector3(0, 110, 0);
                    yuanbao.transform.GetComponent<SetOrderInLayerComponent>()
                        .SetOrderInLayer(true, sortingOrder: 10 - index);
                    yuanbao.transform.localScale = Vector3.one;
                    GameObjectHelper.SetActiveSilent(yuanbao, true);
                    Tweener move = yuanbao.transform.DOLocalPath(new Vector3[]
                        {yuanbao.transform.localPosition, RewardSpine.transform.localPosition}, 0.8f, PathType.CatmullRom,
                        PathMode.Full3D).OnComplete(() =>
                    {
                        GameObjectHelper.Destroy(yuanbao);
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Gold);
                        // Only the coin with index 3 shows and restarts the spine and then hides
                        // the reward panel.
                        if (index == 3)
                        {
                            GameObjectHelper.SetActiveSilent(RewardSpine.gameObject, true);
                            RewardSpine.Initialize(true);
                            GameObjectHelper.SetActiveSilent(RewardPanel.gameObject, false);
                        }
                    });
                    move.SetEase(Ease.InCubic);

                    // Rotation and shrinking start 0.1 seconds in and last 0.7 seconds, so they
                    // end together with the 0.8-second path.
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        yuanbao.transform.DORotate(new Vector3(0, 0, -360), 0.7f, RotateMode.FastBeyond360).SetEase(Ease.InCubic);
                        yuanbao.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.7f);
                    }, 0.1f);
                    // The static icon stays until the second coin is spawned, so the first coin
                    // appears to leave from it.
                    if (index == 1)
                    {
                        GameObjectHelper.SetActiveSilent(RewardYuanBaoIcon.gameObject, false);
                    }
                }
            });
        }

        #endregion
    }
}
