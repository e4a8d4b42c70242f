/*
 * Runs the idiom game's main screen. On each show, InitAfterShow sets which buttons appear from
 * version and channel flags, draws the player and home upgrade state, and starts the cloud and
 * XianYou loops and the red-packet reminder countdown, which OnHide stops again. The turntable
 * works as a cycle: StartTurntableEvent plays a rewarded video, Reward spends a spin and either
 * requests a red packet on every third spin or calls StartLottery, and the payout callback that
 * TurntableEvent gives the Pointer credits the result and re-enables the start button.
 * StartLottery keeps a red-packet amount in _money and _total until that callback runs. Level-ups
 * come in through ChangeChangjing, which may cover a background change with a cloud transition
 * before RefreshPlayer redraws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Animation = UnityEngine.Animation;
using Application = UnityEngine.Application;
using Color = UnityEngine.Color;
using Event = UnityEngine.Event;
using Image = UnityEngine.UI.Image;
using Random = UnityEngine.Random;
using UnityHelper = com.bribevex.SDK.UnityHelper;
using Vector3 = UnityEngine.Vector3;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomMainUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/GoToAnswer")]
        public EventTriggerListener GoToAnswer;
        
        [AutoUIInject("Panel/GoToAnswer/Icon")]
        public Transform GoToAnswerTiLiIcon;
        
        [AutoUIInject("Panel/Promote")]
        public EventTriggerListener Promote;
        
        [AutoUIInject("Panel/Promote/Text")]
        public Text PromoteText;
        
        [AutoUIInject("Panel/NoEnoughTip")]
        public Text NoEnoughTip;
        
        [AutoUIInject("Panel/Music")]
        public EventTriggerListener Music;
        
        [AutoUIInject("Panel/RankingList")]
        public EventTriggerListener RankingList;
        
        [AutoUIInject("Panel/Music/Close")]
        public GameObject MusicClose;
        
        [AutoUIInject("Panel/SoundEffect")]
        public EventTriggerListener SoundEffect;
        
        [AutoUIInject("Panel/SoundEffect/Close")]
        public GameObject SoundEffectClose;
        
        [AutoUIInject("Panel/PassRedPacket")]
        public EventTriggerListener PassRedPacket;
        
        [AutoUIInject("Panel/Phone")]
        public EventTriggerListener Phone;
        
        [AutoUIInject("Panel/Phone/RedDot")]
        public GameObject PhoneRedDot;
        
        [AutoUIInject("Panel/Phone/RedDot/Times")]
        public Text PhoneTimes;
        
        /// <summary>
        /// The path keeps a trailing space, and so does the TurntableRemainTimesInMainView path
        /// below; both must match that child's name exactly.
        /// </summary>
        [AutoUIInject("Panel/Turntable ")]
        public EventTriggerListener Turntable;
        
        [AutoUIInject("Panel/TurntableView")]
        public IdiomTurntableElementView IdiomTurntableView;
        
        [AutoUIInject("Panel/TurntableView/Pointer")]
        public ZhuanPanControl Pointer;
        
        [AutoUIInject("Panel/TurntableView/StartTurn")]
        public EventTriggerListener StartTurn;
        
        /// <summary>
        /// Same path as StartTurn: one object provides both the click listener and the image whose
        /// sprite and raycast flag RefreshTurntableState switches.
        /// </summary>
        [AutoUIInject("Panel/TurntableView/StartTurn")]
        public Image StartTurnIcon;
        
        [AutoUIInject("Panel/TurntableView/StartTurn/Free")]
        public GameObject Free;
        
        [AutoUIInject("Panel/TurntableView/StartTurn/Video")]
        public GameObject Video;
        
        [AutoUIInject("Panel/TurntableView/CloseTurntable")]
        public EventTriggerListener CloseTurntable;
        
        [AutoUIInject("Panel/TurntableView/TurntableRemainTimes")]
        public Text TurntableRemainTimes;
        
        [AutoUIInject("Panel/PassRedPacketView/GetRedPacket")]
        public EventTriggerListener GetRedPacket;
        
        [AutoUIInject("Panel/PassRedPacketView/GoToAnswer")]
        public EventTriggerListener PassRedPacketGoToAnswer;
        
        [AutoUIInject("Panel/RedPacketButtonElementView")]
        public RedPacketButtonElementView RedPacketButtonView;
        
        [AutoUIInject("Panel/IdiomUITitleElementView")]
        public IdiomUITitleElementView IdiomUITitleView;
        
        [AutoUIInject("Panel/PassRedPacketView")]
        public GameObject PassRedPacketView;
        
        [AutoUIInject("Build")]
        public Image BuildIcon;
        
        [AutoUIInject("BuildClick")]
        public EventTriggerListener ClickBuild;
        
        [AutoUIInject("Panel/Player")]
        public GameObject Player;
        
        [AutoUIInject("Panel/Player/Player")]
        public EventTriggerListener ClickPlayer;
        
        [AutoUIInject("Panel/Player/Player/Di1")]
        public Image PlayerDi1;
        
        [AutoUIInject("Panel/Player/Player/Di2")]
        public Image PlayerDi2;
        
        [AutoUIInject("Panel/Player/Player/Player")]
        public SkeletonGraphic PlayerSpine;
        
        [AutoUIInject("Panel/Player/Player/Name/Value")]
        public Text PlayerName;
        
        [AutoUIInject("XianYou/ScrollView")]
        public IdiomXianYouScrollView ScrollView;
        
        [AutoUIInject("Panel/StartBeginnerGuid")]
        public GameObject StartBeginnerGuid;
        
        [AutoUIInject("Bg/Bg1")]
        public Image Bg1;
        
        [AutoUIInject("Bg/Bg2")]
        public Image Bg2;
        
        [AutoUIInject("Panel/Yun/Yun1Pos1")]
        public Transform Yun1Pos1;
        
        [AutoUIInject("Panel/Yun/Yun1Pos2")]
        public Transform Yun1Pos2;
        
        [AutoUIInject("Panel/Yun/Yun1")]
        public Tween Yun1;
        
        /// <summary>
        /// Yun1 and Yun1Icon share an object: MoveYun drives the Tween, and AddPlayAction swaps the
        /// Image's sprite before each pass.
        /// </summary>
        [AutoUIInject("Panel/Yun/Yun1")]
        public Image Yun1Icon;
        
        [AutoUIInject("Panel/Yun/Yun2Pos1")]
        public Transform Yun2Pos1;
        
        [AutoUIInject("Panel/Yun/Yun2Pos2")]
        public Transform Yun2Pos2;
        
        [AutoUIInject("Panel/Yun/Yun2")]
        public Tween Yun2;
        
        [AutoUIInject("Panel/Yun/Yun2")]
        public Image Yun2Icon;
        
        [AutoUIInject("BuildShengJiEffect")]
        public GameObject BuildShengJiEffect;
        
        [AutoUIInject("BuildShengJiEffect/Effect")]
        public SkeletonGraphic BuildShengJiEffectSpine;
        
        [AutoUIInject("Panel/PlayerShengJiEffect")]
        public GameObject PlayerShengJiEffect;
        
        [AutoUIInject("Panel/PlayerShengJiEffect/PlayerShengJiEffect")]
        public SkeletonGraphic PlayerShengJiEffectSpine;
        
        [AutoUIInject("Panel/RedPacketRemind")]
        public GameObject RedPacketRemind;
        
        [AutoUIInject("Panel/Activity")]
        public EventTriggerListener Activity;
        
        [AutoUIInject("Panel/Player/Guang")]
        public GameObject PlayerGuang;
        
        [AutoUIInject("Panel/Player/Guang/?",1,6)]
        public GameObject[] PlayerGuangs;

        [AutoUIInject("Ps")]
        public ParticleSystem Ps;
        
        /// <summary>
        /// The label's parent is the red dot that UpdateTurntableRemainTimes hides when no spins
        /// remain.
        /// </summary>
        [AutoUIInject("Panel/Turntable /RedDot/TimesRemainText")]
        public LinkImageText TurntableRemainTimesInMainView;

        [AutoUIInject("Panel/RedPacket")] 
        public GameObject RedPacket;

        [AutoUIInject("Panel/RedPacket/DiBan")] 
        public EventTriggerListener RedPacketTiXian;

        [AutoUIInject("Panel/RedPacket/Value")] 
        public Text RedPacketMoney;
        
        [AutoUIInject("Panel/Line")] 
        public GameObject PrivateService;

        [AutoUIInject("Panel/Line/Service")] 
        public EventTriggerListener Service;

        [AutoUIInject("Panel/Line/Private")] 
        public EventTriggerListener Private;
        
        [AutoUIInject("Panel/RedPacket/CashBtn")] 
        public EventTriggerListener CashBtn;
        
        [AutoUIInject("Panel/SignIn")] 
        public EventTriggerListener SignIn;
        
        [AutoUIInject("Panel/SignIn/RedPoint")] 
        public GameObject SignInRedPoint;
        
        [AutoUIInject("Panel/SignIn/GM")] 
        public EventTriggerListener SignInGM;
        
        [AutoUIInject("Panel/HeadIcon")]                
        public EventTriggerListener HeadIcon;
        
        [AutoUIInject("Panel/Invite")]            
        public EventTriggerListener Invite;
        
        [AutoUIInject("Panel/HeadIcon/HeadMask/Icon")]
        public Image TouXiangIcon;

        [AutoUIInject("Panel/RedPacket/Progress")]
        public Image Progress;

        [AutoUIInject("Panel/RedPacket/Percent")]
        public LinkImageText Percent;
        
        [AutoUIInject("Panel/TestVideo")]
        public EventTriggerListener TestVideo;
        
        [AutoUIInject("Panel/TestVideo/Value")]
        public LinkImageText VideoNum;

        /// <summary>
        /// The template RefreshPlayer chose last: the upgrade available now, else the next one,
        /// else null.
        /// </summary>
        public TableTemplateRole Role;
        
        /// <summary>
        /// Set only when the reminder countdown reaches zero and cleared on every show and hide, so
        /// a pending reminder never carries over to a reopened view.
        /// </summary>
        public bool _isShowRedPacketRemind = false;
        
        /// <summary>
        /// Red-packet amount and new balance passed to StartLottery, held until the pointer stops
        /// so the payout callback can credit them.
        /// </summary>
        private float _money;
        private float _total;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            ContextEntranceUtils.CanShellDestory = true;
            _isShowRedPacketRemind = false;
            // Without a RedPacketManager instance the balance label keeps whatever text it had.
            if (RedPacketManager.Instance != null)
            {
                SetRedPacketMoney(RedPacketManager.Instance.playerMoney);
            }
            // Called with false to install the pointer's payout callback and reset the start
            // button while leaving the turntable panel closed.
            TurntableEvent(false);
            RedPacketInit();
            Refresh();
            RedPacketRemind.SetActiveSilent(false);
            // IsNextVersion hides every earning entry: the turntable, pass red packet, phone and,
            // at the end, the red-packet panel. Pass red packet and phone also need isBaiBao and
            // no IsHaveADNoRed.
            Turntable.gameObject.SetActiveSilent(!ConfigManager.AppInfoConfig.IsNextVersion());
            IdiomTurntableView.Init();
            MusicClose.SetActiveSilent(!ManagerMediator.GameRecord.System.IsMusicOn);
            PassRedPacket.gameObject.SetActiveSilent(!ConfigManager.AppInfoConfig.IsNextVersion() && !Model.IsHaveADNoRed && Model.isBaiBao);
            Phone.gameObject.SetActiveSilent(!ConfigManager.AppInfoConfig.IsNextVersion() && !Model.IsHaveADNoRed && Model.isBaiBao);
            RefreshPhone();
            StartBeginnerGuid.SetActiveSilent(!UnitySDKManager.Instance.GameRecord.Role.BeginnerGuidFirstAnswer);
            BuildShengJiEffect.SetActiveSilent(false);
            PlayerShengJiEffect.SetActiveSilent(false);
            Activity.gameObject.SetActiveSilent(false);
            // The ranking button is shown only on iOS.
            RankingList.gameObject.SetActiveSilent(nativecode.NativeCodeGlobalInterface.IsIOS());
            SetPrivateAgreement();

            // Null means no upgrade just happened, so icons, spine and name are set directly with
            // no effect.
            RefreshPlayer(null);
            UpdateTurntableRemainTimes(Model.RemainTimesTurntable);
            AllSDKManager.InitSDK();
            if (ConfigManager.AppInfoConfig.GetAppIsTurn())
                AllSDKManager.showTuiaAD("show");
            IdiomSDKManager.removeBannerAd();
            ScrollView.Init();
            // The avatar arrives asynchronously; until then the icon keeps its current sprite.
            StartCoroutine(LoadHeadIcon());
            RefreshProgressAndPercent();
            RefreshVideoCount();
            // Both loop starters first stop their own task group, so showing the view again does
            // not run two copies of a loop.
            PlayXianYouSayAction();
            AddPlayAction();
            OpenRedPacketRemindCountDown();
            
            RedPacket.SetActiveSilent(!ConfigManager.AppInfoConfig.IsNextVersion());
        }

        /// <summary>
        /// Progress is stored so that 10000 fills the bar. A value of 2550 gives a fill of 0.255
        /// and the label "25.5%", and 2500 shows "25%" because the "0.##" format drops trailing
        /// zeros. If the list is empty, a new PaymentProgressData with progress 0 is used and the
        /// index from GetCurTiXianData is not read.
        /// </summary>
        public void RefreshProgressAndPercent()
        {
            int index = Model.GetCurTiXianData();
            var progressValue = new BallPlayerInfo.PaymentProgressData();
            if (Model.paymentProgressData.Count == 0)
                progressValue.progress = 0;
            else
                progressValue = Model.paymentProgressData[index];
            Progress.fillAmount =  progressValue.progress / 10000f;
            Percent.text = string.Format("{0}%", (progressValue.progress /100f).ToString("0.##"));
        }

        IEnumerator LoadHeadIcon()
        {
            // The using block disposes the request when the coroutine finishes. On a network or
            // HTTP error the icon stays unchanged.
            using (var request = UnityWebRequestTexture.GetTexture(Singleton<IdiomModel>.Instance.GetAvatar()))
            {
                yield return request.SendWebRequest();

                if (!request.isNetworkError && !request.isHttpError)
                {
                    // The sprite is built from the downloaded texture and assumes it is at least 132
                    // by 132.
                    var sprite = Sprite.Create(DownloadHandlerTexture.GetContent(request), new Rect(0, 0, 132, 132), new Vector2(0.5f, 0.5f));
                    TouXiangIcon.sprite = sprite;
                }
            }
        }

        public void RefreshPhone()
        {
            // The whole method does nothing under IsNextVersion, where the phone button is hidden.
            if (!ConfigManager.AppInfoConfig.IsNextVersion())
            {
                bool phoneSignToday = ManagerMediator.SystemTimeManager.IsToday(Singleton<ActivityModel>.Instance.phoneSignMs);
                // The badge counts the lottery chances plus one when today's phone sign-in is
                // still open. For example, 2 chances with no sign-in today shows "3".
                PhoneTimes.text = (Singleton<ActivityModel>.Instance.HaveChouJiangTimes + (phoneSignToday?0:1)).ToString();
                if (Singleton<ActivityModel>.Instance.HaveChouJiangTimes > 0 || !phoneSignToday)
                {
                    Phone.GetComponent<Animation>().Play();
                    PhoneRedDot.SetActiveSilent(true);
                }
                else
                {
                    // Stopping the shake leaves the last pose, so the rotation is reset to zero by
                    // hand.
                    Phone.GetComponent<Animation>().Stop();
                    Phone.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    PhoneRedDot.SetActiveSilent(false);
                }
            }
        }

        public void SetRedPacketMoney(float money)
        {
            RedPacketMoney.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, money);
        }

        private void SetPrivateAgreement()
        {
            // The private and service row shows only for the IsYYB channel. There the agreement
            // screen opens on every show until HaveAgreement is recorded.
            bool isYYB = Model.IsYYB();
            PrivateService.SetActiveSilent(isYYB);
            
            if (isYYB && !ManagerMediator.GameRecord.Role.HaveAgreement)
            {
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                        {UIName = UIDefine.Name.PrivateAgreement});
            }
        }

        protected override void OnHide()
        {
            // Uses the same countdown and group names as the starters in InitAfterShow; if one
            // name changes, change the other too, or the timers keep running while the view is
            // hidden.
            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc("RedPacketRemindCountDown");
            ManagerMediator.TaskQueueManager.StopGroup("XianYouSay");
            ManagerMediator.TaskQueueManager.StopGroup(StringUtils.LinkText(UIName.ToString(),"PlayYunAction"));
            _isShowRedPacketRemind = false;
        }

        public void Refresh()
        {
            IdiomUITitleView.Refresh(this.ToString());
        }

        private void OnEnable()
        {
            // Runs on every enable, not only the first show, so the random reward check happens
            // each time the view is reactivated.
            Singleton<IdiomModel>.Instance.CheckRandomReward(transform, RandomRewardTransLocation.MainView);
        }

        public void RefreshRedPacket(RedPacketButtonParameter parameter)
        {
            RedPacketButtonView.Refresh(parameter);
            // The reminder depends on the GetAD button's parent being active, so it is checked
            // again whenever the button view changes.
            RefreshRedPacketRemind();
        }

        public void RedPacketInit()
        {
            RedPacketButtonView.Init();
        }

        public void TurntableEvent(bool isShow)
        {
            // Returning while the pointer spins keeps its callback from being replaced and the
            // panel from closing mid-spin.
            if (Pointer.Spinning) return;
            Pointer.Init(index => {
                // The pointer reports a zero-based section, while table rows start at 1, so
                // section 0 reads row 1. ItemId 2 sets the balance to _total and shows _money; any
                // other item opens the generic reward screen with its id and count.
                TableTemplateZhuanPan temp = ManagerMediator.DataManager.GetTableData<TableTemplateZhuanPan>(index + 1);
                if (null == temp) return;
                if (temp.ItemId == 2)
                {
                    RedPacketManager.Instance.SetPlayerMoney(_total);
                    RedPacketManager.Instance.ShowHaveOpen(_money);
                }
                else
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                    {
                        UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                        ShowParams = new object[]{temp.ItemId, temp.Count}
                    });
                        
                // After any payout the start button is re-enabled, subject to the remaining-spin
                // check in RefreshTurntableState.
                RefreshTurntableState(true);
            });
            // Opening the panel checks the red-packet state again.
            if (isShow)
                RedPacketManager.Instance.CheckRedPacket();
            RefreshTurntableState(true);
            IdiomTurntableView.RectTransform.gameObject.SetActiveSilent(isShow);
        }

        public void ShowTurntableView()
        {
            IdiomTurntableView.RectTransform.gameObject.SetActiveSilent(true);
        }

        void UpdateTurntableRemainTimes(int remainTimes)
        {
            TurntableRemainTimesInMainView.text = remainTimes.ToString();
            TurntableRemainTimesInMainView.transform.parent.gameObject.SetActiveSilent(remainTimes != 0);
        }

        public void PassRedPacketEvent(bool isShow)
        {
            PassRedPacketView.SetActiveSilent(isShow);
        }

        /// <summary>
        /// 新手引导开始抽奖
        /// </summary>
        public void StartTurntableEvent()
        {
            // A spin costs a rewarded video. Only the success callback spends one, and
            // showVideoFail does nothing, so a failed video leaves the counters unchanged.
            IdiomSDKManager.ShowVideo(showVideoSuccess,showVideoFail,TGADConfig.Video.TURNTABLEREWARDPORT_ID,TGADConfig.Video.TURNTABLEREWARDPORT_KEY);
        }

        void showVideoSuccess(){
            AllSDKManager.RewardReport("rewardSuccess","zhuanpan");
            Reward();
        }

        void Reward()
        {
			// The counters are saved before the spin starts, so the spin is counted even if the
			// view closes mid-turn.
			Model.RemainTimesTurntable--;
            Model.TurntableTimes++;
            Model.SaveData();
            UpdateTurntableRemainTimes(Model.RemainTimesTurntable);
            // On every third spin, when red cash is available, no spin starts yet. Instead it
            // shows the server wait, sets IsTurnGetRed and asks RedPacketManager to open a packet.
            // For example, TurntableTimes going from 5 to 6 takes this path, and going from 6 to 7
            // spins at once with no money.
            if (Model.TurntableTimes % 3 == 0 && RedPacketManager.Instance != null && RedPacketManager.Instance.isHaveRedCash)
            {
                Singleton<UIModel>.Instance.IsShowWaitServerResponse = true;
                Model.IsTurnGetRed = true;
                RedPacketManager.Instance.OpenRedPacket();
            }
            else
                StartLottery();
        }

        public void StartLottery(float money = 0f, float total = 0f)
        {
            int index = 3;
            int section = 0;
            // A money value of zero means an ordinary spin whose section comes from the model.
            // With a red-packet amount, 0.5 or more lands on section 3, and smaller amounts land
            // on section 0 or 6 with equal odds; 0.3, for example, gives 0 or 6.
            if (money == 0f)
            {
                section = Model.GetTurntableIndex();
            }
            else
            {
                // A red-packet spin that falls on a third spin checks the red-packet state again.
                if (Model.TurntableTimes % 3 == 0)
                    RedPacketManager.Instance.CheckRedPacket();
                _money = money;
                _total = total;
                if (money >= 0.5f)
                    section = 3;
                else
                    section = Random.Range(0f, 1f) < 0.5 ? 0 : 6;
            }
            int count = ManagerMediator.DataManager.GetTableRowCount<TableTemplateZhuanPan>();
            // The pointer gets the fixed index 3, the target section and the table's row count as
            // the number of sections.
            Pointer.StartTurn(index, section, count);
            
            // The button stays disabled until the payout callback re-enables it.
            RefreshTurntableState(false);
        }

        private void RefreshTurntableState(bool isCanClick)
        {
            // The button is live only if the caller allows it and at least one spin remains; after
            // a payout that used the last spin it stays on the grey sprite and ignores taps.
            RSpriteLoader.SetSprite(StartTurnIcon, isCanClick && Model.RemainTimesTurntable > 0 ? SpriteId.JinHang_93 : SpriteId.JinHang_96, 
                false);
            StartTurnIcon.raycastTarget = isCanClick && Model.RemainTimesTurntable > 0;
            // The label shows the remaining spins against MaxTimesTurntableEveryDay.
            LanguageManager.SetText(TurntableRemainTimes, ManagerMediator.TextDict.GetString(TextDictType.RemainTimes
            , ManagerMediator.TextDict.GetString(TextDictType.Percent, Model.RemainTimesTurntable, 
                ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxTimesTurntableEveryDay)));
        }

        public void RefreshPlayer(TableTemplateRole role)
        {
            TableTemplateRole canLevelUpRole = Model.GetYangChengTemplate();
            // With an upgrade available, Promote shows; otherwise NoEnoughTip shows and describes
            // the next template.
            Promote.gameObject.SetActiveSilent(canLevelUpRole != null);
            NoEnoughTip.gameObject.SetActiveSilent(canLevelUpRole == null);
            if (canLevelUpRole == null)
            {
                canLevelUpRole = Model.GetNextYangChengTemplate();
                // With no next template either, both Promote and the tip stay hidden and Role
                // becomes null.
                if (canLevelUpRole == null)
                    NoEnoughTip.gameObject.SetActiveSilent(false);
            }
            Role = canLevelUpRole;
            if (canLevelUpRole != null)
            {
                // The tip gives the levels still needed as FinishLevel - Level + 1; FinishLevel 10
                // at Level 7 gives 4. Type INVALID uses the player texts, HOME the build texts and
                // any other type the other texts.
                if (NoEnoughTip.gameObject.activeSelf)
                    NoEnoughTip.text = ManagerMediator.TextDict.GetString(
                        canLevelUpRole.Type == IdiomYangChengType.INVALID ? TextDictType.SettingPlayerTip 
                            : (canLevelUpRole.Type == IdiomYangChengType.HOME ? TextDictType.SettingBuildTip : TextDictType.SettingOtherTip)
                        , canLevelUpRole.FinishLevel - Model.Level + 1);
                if (Promote.gameObject.activeSelf)
                    PromoteText.text = ManagerMediator.TextDict.GetString(
                        canLevelUpRole.Type == IdiomYangChengType.INVALID ? TextDictType.SettingPlayerPromote 
                            : (canLevelUpRole.Type == IdiomYangChengType.HOME ? TextDictType.SettingBuildPromote : TextDictType.SettingOtherPromote));
            }

            // A non-null role plays an effect only for HOME or INVALID; other types go straight to
            // the background step.
            if (role != null)
            {
                if (IdiomYangChengType.HOME == role.Type)
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Build);
                    BuildShengJiEffect.SetActiveSilent(true);
                    BuildShengJiEffectSpine.Initialize(true);
                    // The build icon changes after 2.2 s, when the effect is hidden.
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        BuildShengJiEffect.SetActiveSilent(false);
                        Model.SetYangChengIcon(BuildIcon, "Home", "Home", Model.HomeLevel);
                    },2.2f);
                }
                else if (IdiomYangChengType.INVALID == role.Type)
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.LevelUp);
                    PlayerShengJiEffect.SetActiveSilent(true);
                    PlayerShengJiEffectSpine.Initialize(true);
                    // The player is hidden and the spine and name are swapped at once. The player
                    // shows again after 2.9 s, and the effect is removed 0.7 s after that, 3.6 s
                    // in all.
                    Player.gameObject.SetActiveSilent(false);
                    Model.SetYangChengSpine(PlayerSpine, Model.RoleLevel);
                    PlayerName.text = TableTemplateRole.RoleLevelTemplates[Model.RoleLevel].Name;
                    ManagerMediator.TaskQueueManager.DelayAction(() => { 
                        Player.gameObject.SetActiveSilent(true);
                        ManagerMediator.TaskQueueManager.DelayAction(() => {
                            PlayerShengJiEffect.SetActiveSilent(false);
                        }, 0.7f);
                    }, 2.9f);
                }
            }
            else
            {
                Model.SetYangChengIcon(BuildIcon, "Home", "Home", Model.HomeLevel);
                Model.SetYangChengSpine(PlayerSpine, Model.RoleLevel);
                PlayerName.text = TableTemplateRole.RoleLevelTemplates[Model.RoleLevel].Name;
            }

            var templates = TableTemplateRole.RoleTemplates[IdiomYangChengType.HOME];
            // The HOME list is sorted in place by Level, and the entry at HomeLevel - 1 gives the
            // background; HomeLevel 0 and 1 both take the first entry.
            templates.Sort((a, b) => a.Level.CompareTo(b.Level));
            TableTemplateRole template = templates[Mathf.Max(0, Model.HomeLevel - 1)];
            RSpriteLoader.SetSprite(Bg1, template.ChangJingBg + "1", false);
            RSpriteLoader.SetSprite(Bg2, template.ChangJingBg + "2", false);
            // The particle system stays hidden until its material loads; if the load fails, it
            // stays hidden and a warning is logged.
            Ps.gameObject.SetActiveSilent(false);
            RSimpleResourceLoader<RMaterialLoader, Material>.Load(PathUtils.CombinePath("EffectsUI/Materials",template.PsIcon), (isOk, obj) =>
            {
                if (!isOk)
                {
                    LogManager.LogWarning("load main ps error");
                    return;
                }
                Ps.GetComponent<Renderer>().material = obj;
                Ps.gameObject.SetActiveSilent(true);
            });
        }

        private void SetGuang()
        {
            PlayerGuang.SetActiveSilent(Model.RoleLevel >= 21);
            if(Model.RoleLevel < 21)
                return;
            for (int i = 0; i < PlayerGuangs.Length; i++)
            {
                PlayerGuangs[i].SetActiveSilent((Model.RoleLevel - 21) / 2 >= i);
            }
        }

        public void ChangeChangjing(TableTemplateRole role)
        {
            if (role == null)
                return;
            // For HOME, the role is compared with the template before it in RoleTemplates, and the
            // cloud transition runs only when the background name changes. The first template, or
            // a role not in the list (IndexOf gives -1), is compared with entry 0.
            if (role.Type == IdiomYangChengType.HOME)
            {
                var templates = TableTemplateRole.RoleTemplates[role.Type];
                int index = templates.IndexOf(role);
                TableTemplateRole lastTemplate = templates[Mathf.Max(0, index - 1)];
                if (role.ChangJingBg != lastTemplate.ChangJingBg)
                    ChangeChangjingEffect(role);
                else 
                    RefreshPlayer(role);
            }
            else 
                RefreshPlayer(role);
        }

        private void ChangeChangjingEffect(TableTemplateRole role)
        {

            // The queue is named after the view. One step opens the cloud effect and the next
            // redraws through RefreshPlayer while the clouds cover the screen; the 0.6 and 1.4
            // values are those steps' timings. The effect is destroyed when the queue finishes.
            ManagerMediator.TaskQueueManager
                .Create(this.ToString())
                .AddTaskQueue(() => {
                    ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.IdiomYunMove)
                        .Play((viewGameObject) =>
                        {
                        });
                }, 0.6f)
                .AddTaskQueue(() => {
                    RefreshPlayer(role);
                },1.4f)
                .Start(() =>
                {
                    ManagerMediator.UIDynamicEffectManager.Destroy(UIDynamicEffectName.IdiomYunMove);
                });
        }

        private void AddPlayAction()
        {
            // Both clouds start hidden, and any earlier loops in the group are stopped first.
            Yun1.gameObject.SetActiveSilent(false);
            Yun2.gameObject.SetActiveSilent(false);
            ManagerMediator.TaskQueueManager.StopGroup(StringUtils.LinkText(UIName.ToString(),"PlayYunAction"));
            // Each cloud waits a random start delay (3–6 s for Yun1, 2–7 s for Yun2) and then
            // repeats at 10–15 s and 8–17 s intervals. Random.Range(1,4) uses the integer
            // overload, so the sprite suffix is 1, 2 or 3. Every timer uses the group name that
            // OnHide stops.
            ManagerMediator.TaskQueueManager.DelayAction(() => {
                ManagerMediator.TaskQueueManager.LoopAction(() => {
                    RSpriteLoader.SetSprite(Yun1Icon,"Image_yun" + Random.Range(1,4),true);
                    MoveYun(Yun1, Yun1Pos1.localPosition, Yun1Pos2.localPosition);
                },() => {
                    return Random.Range(10, 15f);
                },true, StringUtils.LinkText(UIName.ToString(),"PlayYunAction"));
            }, Random.Range(3, 6f), StringUtils.LinkText(UIName.ToString(),"PlayYunAction"));
                
                
            ManagerMediator.TaskQueueManager.DelayAction(() => {
                ManagerMediator.TaskQueueManager.LoopAction(() => {
                    RSpriteLoader.SetSprite(Yun2Icon,"Image_yun" + Random.Range(1,4),true);
                    MoveYun(Yun2, Yun2Pos1.localPosition, Yun2Pos2.localPosition);
                },() => {
                    return Random.Range(8f, 17f);
                },true, StringUtils.LinkText(UIName.ToString(),"PlayYunAction"));
            }, Random.Range(2f, 7f), StringUtils.LinkText(UIName.ToString(),"PlayYunAction"));
        }

        public void MoveYun(Tween tween,Vector3 startPos, Vector3 endPos)
        {
            // Killing the tween first makes each pass start again from startPos even if the last
            // pass is still moving. A pass takes 7–10 s, and the cloud hides when it ends.
            tween.KillActing();
            tween.gameObject.SetActiveSilent(true);
            tween.ActingType = ActingType.RectPosition;
            tween.TweenData.Time = Random.Range(7f, 10f);
            tween.TweenData.From = startPos;
            tween.TweenData.To = endPos;
            tween.PerformActing();
            // The last move's listener is replaced, so listeners do not build up across loops.
            tween.OnStop.RemoveAllListeners();
            tween.OnStop.AddListener(() =>
            {
                tween.gameObject.SetActiveSilent(false);
            });
        }

        //视频加载失败！
        void showVideoFail()
        {

        }
        
        private void PlayXianYouSayAction()
        {
            // After a 3–6 s delay, the ScrollView's XianYou line refreshes every 8–10 s until
            // OnHide stops the "XianYouSay" group.
            ManagerMediator.TaskQueueManager.StopGroup("XianYouSay");
            ManagerMediator.TaskQueueManager.DelayAction(() => {
                ManagerMediator.TaskQueueManager.LoopAction(() => {
                    ScrollView.RefreshXianYou();
                },() => {
                    return Random.Range(8f, 10f);
                },false, "XianYouSay",-1);
            }, Random.Range(3, 6f), "XianYouSay");
        }

        public void OpenRedPacketRemindCountDown()
        {
            // The countdown is registered under the name OnHide removes, starting from 15. The
            // callback runs on each tick but only sets the flag once the time reaches zero.
            Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc("RedPacketRemindCountDown"
                , 15, pTime =>
                {
                    if (pTime <= 0)
                    {
                        _isShowRedPacketRemind = true;
                        RefreshRedPacketRemind();
                    }
                });
        }

        public void RefreshRedPacketRemind()
        {
            // The reminder needs all three: the countdown has run out, the GetAD button's parent
            // is active, and isBaiBao is set.
            RedPacketRemind.SetActiveSilent(_isShowRedPacketRemind && RedPacketButtonView.GetAD.transform.parent.gameObject.activeSelf && Model.isBaiBao);
        }

        public void OpenPrivateUrl()
        {
            // Application.OpenURL opens the privacy page outside the app; OpenServiceUrl does the
            // same for the service page.
            Application.OpenURL("https://cdn.example/notice/private.html");
        }

        public void OpenServiceUrl()
        {
            Application.OpenURL("https://cdn.example/notice/service.html");
        }
        
        public void SetSignInRedPoint(bool active)
        {
            // Only the red point's visibility changes; the caller decides when sign-in is pending.
            SignInRedPoint.SetActiveSilent(active);
        }
        
        public void SettingBtnEvent()
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                {UIName = UIDefine.Name.Setting});
        }
        
        public void TestVideoBtnEvent()
        {
            // Only sends the request; RefreshVideoCount and RefreshProgressAndPercent redraw from
            // the model when they are called.
            MessageManager.Instance.SendPaymentProgressByVideo();
        }

        public void RefreshVideoCount()
        {
            // Shows the daily video count held in the model's playerInfo.
            VideoNum.text = Model.playerInfo.intData.dailyVideoCount.ToString();
        }
    }
}
