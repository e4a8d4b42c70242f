/*
 * Tests the daily rewards by driving the game UI through GameSession and checking counters on
 * IdiomModel and on Role, the RoleSetting held by the game record. Each test first sets Role or
 * Model fields, such as signed days, last sign date, online seconds, box states, spins left and
 * stamina, so a screen opens in a known state. It then clicks, advances frames and compares.
 * VideoReady comes before each action that plays a rewarded video. OpenSignIn and CloseSignIn
 * bracket the sign-in tests, and OpenRandomReward with ItemCount lets one loop check both ways of
 * claiming the random reward.
 */
using System;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using com.bribevex.nativecode;
using com.bribevex.SDK.RedPacket;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Daily rewards: sign-in (J16), online boxes (J17), lucky wheel (J18), random reward bubble (J19),
    /// pass-all panel (J25).
    /// </summary>
    public class RewardTests
    {
        private static IdiomModel Model
        {
            get { return Singleton<IdiomModel>.Instance; }
        }

        private static RoleSetting Role
        {
            // Saved counters for sign-in, online boxes and spins. Several assertions check that
            // these move together with the matching Model values.
            get { return ManagerMediator.GameRecord.Role; }
        }

        /// <summary>
        /// The ad network has a rewarded video ready (it reloads some time after each one shown).
        /// </summary>
        private static void VideoReady()
        {
            IdiomSDKManager.loadVideo();
        }

        /// <summary>
        /// Sets the sign-in record (signed days, last sign yesterday) and opens the sign-in screen from home.
        /// </summary>
        private static IdiomQianDaoUIView OpenSignIn(int signNum)
        {
            Role.signNum = signNum;
            // Dating the last sign yesterday leaves today unsigned, so the button is live. signNum
            // 1 means the next sign is day 2.
            Role.signData = DateTime.Now.AddDays(-1).ToString();
            GameSession.Click(GameSession.View<IdiomMainUIView>().SignIn);
            Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomQianDao), GameSession.Screen());
            return GameSession.View<IdiomQianDaoUIView>();
        }

        private static void CloseSignIn(IdiomQianDaoUIView view)
        {
            // Cleared before quitting because closing sign-in with this flag set opens the wheel,
            // as the red packet sign-in test shows.
            Model.IsShowZhuanPan = false;
            GameSession.Click(view.Quit);
            Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomQianDao));
        }

        [Fact]
        public void SignInThroughVideoGivesTheDaysGold()
        {
            GameSession.LoggedIn();
            IdiomQianDaoUIView view = OpenSignIn(1);
            Assert.Equal(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketQianDao), view.txt_QianDao.text);
            int gold = Model.Gold;
            VideoReady();
            // One sign raises signNum by one and stamps today's date. For day 2 it pays 500 gold
            // through the success window.
            GameSession.Click(view.btnQianDao);
            Assert.Equal(2, Role.signNum);
            Assert.Equal(DateTime.Now.Date, DateTime.Parse(Role.signData).Date);
            Assert.Equal(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketYiQianDao), view.txt_QianDao.text);
            Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomGetSomethingSuccess));
            Assert.Equal("×500", GameSession.View<IdiomGetSomethingSuccessUIView>().Value.text);
            Assert.Equal(gold + 500, Model.Gold);
            GameSession.Click(GameSession.View<IdiomGetSomethingSuccessUIView>().Ok);
            CloseSignIn(view);
        }

        [Fact]
        public void SignInRedPacketDaysOnceADayAndSevenInAll()
        {
            GameSession.LoggedIn();
            bool hadRed = RedPacketManager.Instance.isHaveRedCash;
            try
            {
                // Day 3 with no red packet waiting: refused before the video.
                IdiomQianDaoUIView view = OpenSignIn(2);
                RedPacketManager.Instance.isHaveRedCash = false;
                GameSession.Click(view.btnQianDao);
                Assert.True(GameSession.ShowsText("服务器正忙，请稍后再试"));
                Assert.Equal(2, Role.signNum);
                // With one: the video, then redPackGain, then GetHongBao with the amount.
                RedPacketManager.Instance.isHaveRedCash = true;
                Model.IsTurnGetRed = false;
                VideoReady();
                GameSession.Click(view.btnQianDao);
                // The packet comes after the video and the server's reply, so a second of frames
                // passes before GetHongBao is checked.
                GameSession.Run(1f);
                Assert.Equal(3, Role.signNum);
                Assert.True(GameSession.IsOpen(UIDefine.Name.GetHongBao), GameSession.Screen());
                Assert.EndsWith("元", GameSession.View<GetHongBaoUIView>().Money.text);
                GameSession.Close(UIDefine.Name.GetHongBao);
                // Once a day: a second click does nothing.
                GameSession.Click(view.btnQianDao);
                Assert.Equal(3, Role.signNum);
                // On close the wheel opens once when asked for.
                Model.IsShowZhuanPan = true;
                GameSession.Click(view.Quit);
                var main = GameSession.View<IdiomMainUIView>();
                Assert.True(main.IdiomTurntableView.RectTransform.gameObject.activeSelf);
                Assert.False(Model.IsShowZhuanPan);
                GameSession.Click(main.CloseTurntable);
                // Seven sign-ins in all.
                view = OpenSignIn(7);
                Assert.Equal(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketYiQianDao), view.txt_QianDao.text);
                GameSession.Click(view.btnQianDao);
                Assert.Equal(7, Role.signNum);
                Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomGetSomethingSuccess));
                CloseSignIn(view);
            }
            finally
            {
                RedPacketManager.Instance.isHaveRedCash = hadRed;
            }
        }

        [Fact]
        public void OnlineBoxGivesItsRewardOnceWhenItsTimeHasCome()
        {
            GameSession.LoggedIn();
            // 5:10 online is past the first box's time. A new int[4] marks all four boxes
            // unclaimed as 0, and claiming a box writes 1.
            Role.onlineSeconds = 5 * 60 + 10;
            Role.signGetTreasureStates = new int[4];
            IdiomQianDaoUIView view = OpenSignIn(Role.signNum);
            // A little over a second of frames lets the screen's timed refresh redraw the box
            // labels and the tip.
            GameSession.Run(1.1f);
            Assert.Equal("可领取", view.treasureViews[0].txState.text);
            Assert.Equal("您有未领取的在线奖励", view.txTimeTip.text);
            int gold = Model.Gold;
            string box = GameSession.ViewPath(UIDefine.Name.IdiomQianDao) + "/Panel/TreasureBox/imgTreasure ({0})/icon";
            GameSession.Click(string.Format(box, 0));
            Assert.Equal("已领取", view.treasureViews[0].txState.text);
            Assert.Equal(1, Role.signGetTreasureStates[0]);
            Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomGetSomethingSuccess));
            Assert.Equal(gold + 100, Model.Gold);
            GameSession.Click(GameSession.View<IdiomGetSomethingSuccessUIView>().Ok);
            CloseSignIn(view);
        }

        [Fact]
        public void OnlineBoxBeforeItsTimeAndTheCountdown()
        {
            GameSession.LoggedIn();
            Role.onlineSeconds = 5 * 60 + 10;
            // Box 0 is already claimed, so the tip counts down to box 1 at 15:00. 15:00 minus 5:10
            // leaves 9:50, shown as 00:09:50, and the pattern lets the seconds drift.
            Role.signGetTreasureStates = new int[] { 1, 0, 0, 0 };
            IdiomQianDaoUIView view = OpenSignIn(Role.signNum);
            GameSession.Run(1.1f);
            // Box 2 opens at 15 minutes: a little under ten minutes to go.
            Assert.Matches(@"^<color=#FF3359>00:09:\d\d</color>后领取奖励$", view.txTimeTip.text);
            string box = GameSession.ViewPath(UIDefine.Name.IdiomQianDao) + "/Panel/TreasureBox/imgTreasure ({0})/icon";
            GameSession.Click(string.Format(box, 1));
            Assert.True(GameSession.ShowsText("少侠，时间未到哦"));
            Assert.Equal("未领取", view.treasureViews[1].txState.text);
            Assert.Equal(0, Role.signGetTreasureStates[1]);
            // A claimed box does nothing.
            GameSession.Click(string.Format(box, 0));
            Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomGetSomethingSuccess));
            // An hour online with all four boxes marked claimed switches the tip to the
            // all-claimed text.
            Role.onlineSeconds = 60 * 60;
            Role.signGetTreasureStates = new int[] { 1, 1, 1, 1 };
            GameSession.Run(1.1f);
            Assert.Equal("今日在线奖励已全部领取", view.txTimeTip.text);
            CloseSignIn(view);
        }

        [Fact]
        public void WheelSpinThroughVideoGrantsAWeightedPrize()
        {
            GameSession.LoggedIn();
            // Starts with five of five spins and a zero spin counter. A spin takes one off both
            // Model and Role as soon as it starts, before the wheel stops.
            Model.RemainTimesTurntable = 5;
            Model.TurntableTimes = 0;
            var main = GameSession.View<IdiomMainUIView>();
            GameSession.Click(main.Turntable);
            Assert.True(main.IdiomTurntableView.RectTransform.gameObject.activeSelf);
            Assert.Equal("剩余次数：5/5", main.TurntableRemainTimes.text);
            VideoReady();
            GameSession.Click(main.StartTurn);
            Assert.Equal(4, Model.RemainTimesTurntable);
            Assert.Equal(4, Role.RemainTimesTurntable);
            Assert.Equal("剩余次数：4/5", main.TurntableRemainTimes.text);
            Assert.Equal("4", main.TurntableRemainTimesInMainView.text);
            // Eight seconds of frames cover the spin animation before the prize window opens.
            GameSession.Run(8f);
            Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomGetSomethingSuccess), GameSession.Screen());
            // The prize is a row with weight (the red packet rows have none).
            string prize = GameSession.View<IdiomGetSomethingSuccessUIView>().Value.text;
            bool found = false;
            // Walks every wheel table row. The prize passes if any row with a weight above 0 has
            // the shown count, so the weightless red packet rows cannot match.
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateZhuanPan>(row =>
            {
                found |= row.Weight > 0 && prize == "×" + row.Count;
            });
            Assert.True(found, prize);
            GameSession.Click(GameSession.View<IdiomGetSomethingSuccessUIView>().Ok);
            GameSession.Click(main.CloseTurntable);
            Assert.False(main.IdiomTurntableView.RectTransform.gameObject.activeSelf);
        }

        [Fact]
        public void EveryThirdSpinWithRedCashOpensARedPacketAndMidnightRefills()
        {
            GameSession.LoggedIn();
            var main = GameSession.View<IdiomMainUIView>();
            // A counter of 2 makes this the third spin, with one spin left after it. isHaveRedCash
            // is set both before and after opening the wheel, so the spin sees it true.
            Model.RemainTimesTurntable = 2;
            Model.TurntableTimes = 2;
            RedPacketManager.Instance.isHaveRedCash = true;
            GameSession.Click(main.Turntable);
            RedPacketManager.Instance.isHaveRedCash = true;
            VideoReady();
            GameSession.Click(main.StartTurn);
            GameSession.Run(8f);
            // The reply's amount lands on a red packet slot and shows in the opened packet.
            string amount = GameSession.Find("RedPacketManager/RedEnvelope/haveOpen/currRedNum").GetComponent<UnityEngine.UI.Text>().text;
            Assert.True(GameSession.Find("RedPacketManager/RedEnvelope/haveOpen").activeInHierarchy, GameSession.Screen());
            Assert.EndsWith("元", amount);
            Assert.Equal(RedPacketManager.Instance.playerMoney + "元", RedPacketManager.Instance.cashNum.text);
            // The wheel's packet opens in the envelope's haveOpen panel and not in GetHongBao,
            // while cashNum still mirrors playerMoney.
            Assert.False(GameSession.IsOpen(UIDefine.Name.GetHongBao));
            GameSession.Click("RedPacketManager/RedEnvelope/haveOpen/haveOpenCloseButton");
            // Cleared after the packet so the flag does not carry into the next spin.
            Model.IsTurnGetRed = false;
            // The last spin used up: the start button takes no more clicks.
            GameSession.Run(1f);
            VideoReady();
            GameSession.Click(main.StartTurn);
            Assert.Equal(0, Model.RemainTimesTurntable);
            GameSession.Run(8f);
            // With no spins left, the start icon stops taking raycasts, so a further Engine.Click
            // returns false.
            Assert.False(main.StartTurnIcon.raycastTarget);
            GameSession.Click(GameSession.View<IdiomGetSomethingSuccessUIView>().Ok);
            Assert.False(Engine.Click(main.StartTurn.gameObject));
            GameSession.Click(main.CloseTurntable);
            // Midnight refills the day's spins and saves them.
            long now = ManagerMediator.SystemTimeManager.ServerTime;
            // Next local midnight as Unix milliseconds, taken from the current server time's local
            // date plus one day.
            long midnight = new DateTimeOffset(DateTimeOffset.FromUnixTimeMilliseconds(now).LocalDateTime.Date.AddDays(1)).ToUnixTimeMilliseconds();
            // Jumping one second past midnight and back, with a frame at each step, triggers the
            // day change. That change refills the spins to 5 in both Model and Role.
            ManagerMediator.SystemTimeManager.ServerTime = midnight + 1000;
            GameSession.Run(0.1f);
            ManagerMediator.SystemTimeManager.ServerTime = now;
            GameSession.Run(0.1f);
            Assert.Equal(5, Model.RemainTimesTurntable);
            Assert.Equal(5, Role.RemainTimesTurntable);
        }

        /// <summary>
        /// Three stamina spends, then home shows again: the bubble appears; clicking it opens IdiomReward.
        /// </summary>
        private static IdiomRewardUIView OpenRandomReward()
        {
            // Clearing the old reward and setting three stamina spends lets the home view roll a
            // new reward when it opens again. Closing and reopening home triggers that check.
            Model.HasRandomReward = false;
            Model.RandomRewardItemId = 0;
            Model.ConsumePhysicPower = 3;
            GameSession.Close(UIDefine.Name.IdiomMain);
            GameSession.Open(UIDefine.Name.IdiomMain);
            Assert.True(Role.HasRandomReward);
            GameSession.Click(GameSession.ViewPath(UIDefine.Name.IdiomMain) + "/IdiomReward/Reward");
            Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomReward), GameSession.Screen());
            return GameSession.View<IdiomRewardUIView>();
        }

        /// <summary>
        /// Returns the Model counter a random reward row fills, chosen by ItemId: 1 is gold, 3 is
        /// deblocking, 4 is stamina, and any other id is hints.
        /// </summary>
        private static int ItemCount(int itemId)
        {
            switch (itemId)
            {
                case 1: return Model.Gold;
                case 3: return Model.DeblockingCount;
                case 4: return Model.TiLi;
                default: return Model.HintCount;
            }
        }

        [Fact]
        public void RandomRewardCloseGrantsOnceAndVideoTwice()
        {
            GameSession.LoggedIn();
            int tiLi = Model.TiLi;
            long recover = Model.RecoverTiLiEndTime;
            // Room for a stamina prize below the maximum (stamina is recomputed from its recovery end time).
            Model.TiLi = Model.MaxTiLiCount - 10;
            // Moves the recovery end ten intervals ahead, in milliseconds, to match the ten
            // missing points. Recomputing stamina then keeps it below the maximum.
            Model.RecoverTiLiEndTime = ManagerMediator.SystemTimeManager.ServerTime + 10 * Model.EveryoneTiLiRecoverTime * 1000L;
            try
            {
                // Closing the window pays the row's Count once, and the video button pays it
                // twice: a Count of 20 adds 20, then 40.
                foreach (bool video in new[] { false, true })
                {
                    OpenRandomReward();
                    var row = ManagerMediator.DataManager.GetTableData<TableTemplateRandomReward>(Model.RandomRewardItemId);
                    int before = ItemCount(row.ItemId);
                    var view = GameSession.View<IdiomRewardUIView>();
                    if (video)
                    {
                        VideoReady();
                        GameSession.Click(view.Ok);
                    }
                    else
                    {
                        GameSession.Click(view.Quit);
                    }
                    int times = video ? 2 : 1;
                    Assert.Equal(before + row.Count * times, ItemCount(row.ItemId));
                    Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomReward));
                    Assert.False(Role.HasRandomReward);
                    Assert.True(GameSession.ShowsText(ManagerMediator.TextDict.GetString(TextDictType.HuoDe, row.Count * times)), GameSession.Screen());
                    // Once claimed, the bubble object can no longer be found under the home view.
                    Assert.Null(GameSession.Find(GameSession.ViewPath(UIDefine.Name.IdiomMain) + "/IdiomReward"));
                }
            }
            finally
            {
                Model.TiLi = tiLi;
                Model.RecoverTiLiEndTime = recover;
                // Saves the restored stamina values so this test's changes are not kept.
                Model.SaveData();
            }
        }

        [Fact]
        public void PassAllPanelPromptsAndHides()
        {
            GameSession.LoggedIn();
            var main = GameSession.View<IdiomMainUIView>();
            Assert.False(main.PassRedPacket.gameObject.activeSelf);
            // What the hidden PassRedPacket entry does.
            main.PassRedPacketEvent(true);
            GameSession.Click(main.GetRedPacket);
            Assert.True(GameSession.ShowsText(ManagerMediator.TextDict.GetString(TextDictType.DontPassAllLevel)));
            Assert.True(main.PassRedPacketView.activeSelf);
            GameSession.Click(main.PassRedPacketGoToAnswer);
            Assert.False(main.PassRedPacketView.activeSelf);
        }
    }
}
