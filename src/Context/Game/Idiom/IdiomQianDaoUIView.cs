/*
 * Runs a seven-day sign-in panel and a row of online-time treasure boxes. On show it records the
 * current time, asks IdiomModel whether today can be signed (canQian), marks the signed days,
 * greys the sign button when signing is not allowed and sends the red-point signal. Update calls
 * RefreshTreasures about once per second. Each refresh sorts every box into claimed, claimable or
 * locked, fills the progress mask and picks a tip text. Pressing sign plays a video through
 * IdiomSDKManager. On success, QianDaoReward signs in through the model and then opens either a
 * red packet (days 3, 5 and 7) or a reward popup; canQian gates both steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using strange.extensions.context.api;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using com.bribevex.Context.Game;
using strange.extensions.signal.impl;
using com.bribevex.Common;
using com.bribevex.ChannelSDK;
using com.bribevex.SDK.RedPacket;
using com.bribevex.nativecode;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomQianDaoUIView : IdiomBaseUIView
    {
        [AutoUIInject("Close")]
        public EventTriggerListener Quit;

        /// <summary>
        /// btnQianDao and img_QianDao bind the same "QianDao" node, once as a click listener and
        /// once as the image that gets greyed out.
        /// </summary>
        [AutoUIInject("QianDao")]
        public EventTriggerListener btnQianDao;

        [AutoUIInject("QianDao")]
        public Image img_QianDao;

        [AutoUIInject("QianDao/text")]
        public Text txt_QianDao;

        /// <summary>
        /// Day views are indexed by day - 1, the same indexing used by rewardIds and rewardCounts.
        /// </summary>
        [AutoUIInject("Panel/Items/IdiomQianDaoElementView (?)", 0, 7)]
        public IdiomQianDaoElementView[] qiandaoDayViews;
        /// <summary>
        /// View i matches treasure table row i + 1 and model box index i.
        /// </summary>
        [AutoUIInject("Panel/TreasureBox/imgTreasure (?)", 0, 4)]
        public IdiomQianDaoTreasureElementView[] treasureViews;

        [AutoUIInject("Panel/TreasureBox/background/imgProcessMask")]
        public RectTransform imgProcessMask;

        [AutoUIInject("Panel/TreasureBox/txTimeTip")]
        public LinkImageText txTimeTip;


        /// <summary>
        /// Read once in InitAfterShow before the first RefreshTreasures, then passed as the full
        /// width to every SetProgress call.
        /// </summary>
        private float progressWidth;

        /// <summary>
        /// The time passed to InitSignData and SignIn; it is reset right after a successful
        /// sign-in.
        /// </summary>
        private DateTime now;

        /// <summary>
        /// Gates both QianDaoEvent and QianDaoReward; it becomes false after signing, so a second
        /// reward callback grants nothing.
        /// </summary>
        private bool canQian;

        /// <summary>
        /// Reward id per sign day, indexed by day - 1; entries 2, 4 and 6 (days 3, 5 and 7) are
        /// never read, because those days take the red-packet branch.
        /// </summary>
        List<int> rewardIds = new List<int>
        {
            1,
            1,
            0,
            1,
            0,
            1,
            0,
        };

        /// <summary>
        /// Reward amount per sign day, kept index-aligned with rewardIds; day 1 gives 300, day 2
        /// gives 500, and the zero entries on days 3, 5 and 7 are never read.
        /// </summary>
        List<float> rewardCounts = new List<float>
        {
            300,
            500,
            0,
            800,
            0,
            1000,
            0,
        };

        #region 宝箱循环
        float treasureRefreshInterval; //遍历宝箱状态的时间
        /// <summary>
        /// Frame time accumulated since the last treasure refresh.
        /// </summary>
        float treasureRefreshTime;
        #endregion

        public IdiomQianDaoUIView()
        {
            // One second between treasure refreshes.
            treasureRefreshInterval = 1;
        }

        /// <summary>
        /// now must be set before InitSignData uses it. progressWidth must be read before
        /// RefreshTreasures, which passes it to SetProgress.
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            now = DateTime.Now;
            canQian = Singleton<IdiomModel>.Instance.InitSignData(now);
            InitElements();

            progressWidth = imgProcessMask.rect.width;
            RefreshTreasures();
        }

        /// <summary>
        /// Subtracting the interval keeps any leftover time: 1.02 s leaves 0.02. A single 2.5 s
        /// frame triggers one refresh and leaves 1.5, so the next frame refreshes again.
        /// </summary>
        private void Update()
        {
            treasureRefreshTime += Time.deltaTime;
            if (treasureRefreshTime >= treasureRefreshInterval)
            {
                treasureRefreshTime -= treasureRefreshInterval;
                RefreshTreasures();
            }
        }

        /// <summary>
        /// With a sign count of 3, views 0 to 2 show as signed and views 3 to 6 as not signed.
        /// </summary>
        private void InitElements()
        {
            int num = Singleton<IdiomModel>.Instance.GetSignNum();
            for (int i = 0; i < qiandaoDayViews.Length; i++)
            {
                var qiandaoDay = qiandaoDayViews[i];
                if (i + 1 <= num)
                    qiandaoDay.SignedState();
                else
                    qiandaoDay.NotSignState();
            }
            img_QianDao.rectTransform.MakeGrey(!canQian);
            txt_QianDao.text = 
                canQian ?
                ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketQianDao) :
                ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketYiQianDao);
            // Tells other views whether signing is still available.
            SignalManager.ViewSignalManager.SetSignInRedPointSignal.Dispatch(canQian);
        }

        /// <summary>
        /// Each box is checked first for the claimed state from the model and only then against the
        /// time threshold; for example, cdMinutes 10 makes a box claimable at 600 online seconds.
        /// </summary>
        private void RefreshTreasures()
        {
            var seconds = Model.GetOnlineSecondsTime();
            IdiomQianDaoTreasureElementView element;
            TableTemplateQianDaoTreasure table;
            for (int i = 0; i < treasureViews.Length; i++)
            {
                table = ManagerMediator.DataManager.GetTableData<TableTemplateQianDaoTreasure>(i+1);
                element = treasureViews[i];
                if (Model.GetTreasureBoxState(i) == 1)//已领取
                {
                    element.Init(i + 1, TreasureState.Already);
                }
                else if (seconds >= table.cdMinutes*60)//可领取
                {
                    element.Init(i + 1, TreasureState.Can);
                }
                else//未达成
                {
                    element.Init(i + 1, TreasureState.Cant);
                }
            }

            // reachedCount counts boxes that are claimed or claimable; already counts only the
            // claimed ones.
            int reachedCount = treasureViews.Where(t => t.State == TreasureState.Already || t.State == TreasureState.Can).Count();
            int already = treasureViews.Where(t => t.State == TreasureState.Already).Count();

            // The bar runs from zero to the last table row's cdMinutes in seconds.
            float totalProgressTime = ManagerMediator.DataManager.GetTableLastData<TableTemplateQianDaoTreasure>().cdMinutes;
            imgProcessMask.SetProgress(seconds, totalProgressTime * 60, progressWidth);

            // Tip order: any reached box still unclaimed, then all boxes reached (and so all
            // claimed), otherwise a countdown; reachedCount is below treasureViews.Length in the
            // last branch.
            if (already < reachedCount)
            {
                txTimeTip.text = "您有未领取的在线奖励";
            }
            else if (reachedCount == treasureViews.Length)
            {
                txTimeTip.text = "今日在线奖励已全部领取";
            }
            else
            {
                // Countdown to the next locked box, row reachedCount + 1; with 2 boxes reached and
                // row 3 at 30 minutes, 1500 seconds online shows 300 seconds left.
                var timeTip = SystemTimeManager.GetTimeHourMinuteSecondFormat((long)(ManagerMediator.DataManager.GetTableData<TableTemplateQianDaoTreasure>(reachedCount + 1).cdMinutes * 60-seconds));
                // Only the countdown is wrapped in the colour tag.
                txTimeTip.text = "<color=#FF3359>"+ timeTip + "</color>后领取奖励";
            }
        }

        /// <summary>
        /// Opens the turntable once when the panel closes, and only if spins remain and
        /// IsShowZhuanPan is set; clearing the flag stops it from opening again.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            if (Model.RemainTimesTurntable > 0 && Model.IsShowZhuanPan)
            {
                Model.IsShowZhuanPan = false;
                Singleton<IdiomSignalManager>.Instance.ViewSignalManager.OpenTurntableViewSignal.Dispatch();
            }
        }

        /// <summary>
        /// The click sound always plays, but nothing else happens once today is signed. The next
        /// day is NumSign + 1. Days 3, 5 and 7 need red cash to be available, unless the debug
        /// build is running. Without it, a busy prompt is shown and no video plays.
        /// </summary>
        public void QianDaoEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            if (canQian)
            {
                int NumSign = Singleton<IdiomModel>.Instance.GetSignNum();
                if (NumSign + 1 == 3 || NumSign + 1 == 5 || NumSign + 1 == 7)
                {
                    RedPacketManager.Instance.CheckRedPacket();
                    if (!RedPacketManager.Instance.isHaveRedCash && !NativeCodeGlobalInterface.IsDebug())
                    {
                        Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("服务器正忙，请稍后再试");
                        return;
                    }
                    IdiomSDKManager.ShowVideo(showVideoSuccess, showVideoFail, "", "");
                }
                else
                    IdiomSDKManager.ShowVideo(showVideoSuccess, showVideoFail, "", "");
            }
        }

        /// <summary>
        /// Only logs; canQian stays true, so the player can try again.
        /// </summary>
        private void showVideoFail()
        {
            Debug.Log("====没有全屏视频广告====");
        }

        /// <summary>
        /// Reports the rewarded video and then grants the day's reward.
        /// </summary>
        private void showVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "QianDao");
            QianDaoReward();
        }

        private void QianDaoReward()
        {
            if (canQian)
            {
                // SignIn returns the day number that was just signed.
                var day = Singleton<IdiomModel>.Instance.SignIn(now);
                now = DateTime.Now;
                canQian = false;
                SignalManager.ViewSignalManager.SetSignInRedPointSignal.Dispatch(false);
                // The bounds check covers day values above the number of day views.
                if (day <= qiandaoDayViews.Length)
                {
                    qiandaoDayViews[day - 1].SignedState();
                }
                txt_QianDao.text = ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketYiQianDao);
                img_QianDao.rectTransform.MakeGrey(true);

                // Days 3, 5 and 7 set the wait flag and IsQianDaoGetRed before opening a red
                // packet. Other days show the popup with that day's id and amount; for example,
                // day 4 shows id 1 and amount 800.
                switch (day)
                {
                    case 3:
                    case 5:
                    case 7:
                        Singleton<UIModel>.Instance.IsShowWaitServerResponse = true;
                        Model.IsQianDaoGetRed = true;
                        RedPacketManager.Instance.OpenRedPacket();
                        break;
                    default:
                        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                        {
                            UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                            ShowParams = new object[] { rewardIds[day - 1], rewardCounts[day - 1] }
                        });
                        break;
                }
            }
        }
    }
}
