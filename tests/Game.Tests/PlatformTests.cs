/*
 * Drives the logged-in game through GameSession to check three platform features: the phone draw
 * screen and its badges, the leaderboard button that appears only on iOS, and the rewarded-video
 * stamina path. Server replies are injected by Reply, which dispatches a message through
 * MessageManager and then runs the session briefly so that handlers and views update. Tests that
 * change shared state put it back in finally blocks so later tests see the login state unchanged.
 * That state includes the ActivityModel singleton's sign-in time and draw count, the iOS mode flag
 * and the console writer.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using com.bribevex.nativecode;
using com.bribevex.SDK.Http;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PlatformTests
    {
        /// <summary>
        /// Read from the singleton on each access, so tests see and restore the same ActivityModel
        /// instance that the views use.
        /// </summary>
        private static ActivityModel Chip => Singleton<ActivityModel>.Instance;

        /// <summary>
        /// Feeds a server reply of the given message type, with the JSON encoded as UTF-8 bytes. It
        /// then runs 0.1 s of session time so the handlers, and the screens they refresh, have run
        /// before the caller asserts.
        /// </summary>
        private static void Reply(string type, string json)
        {
            MessageManager.Instance.DispatchMessage(new Message { Type = type, Payload = Encoding.UTF8.GetBytes(json) });
            GameSession.Run(0.1f);
        }

        [Fact]
        public void PhoneFragmentScreenShowsDrawsAndTodaysSignIn()
        {
            GameSession.LoggedIn();
            IdiomMainUIView main = GameSession.View<IdiomMainUIView>();
            // The entry needs isBaiBao, which nothing sets.
            Assert.False(main.Phone.gameObject.activeSelf);
            GameSession.Open(UIDefine.Name.ChipMain);
            ChipMainUIView chip = GameSession.View<ChipMainUIView>();
            Assert.NotNull(chip);
            // The draw count label shows HaveChouJiangTimes as a plain integer. The sign-in red
            // point is on exactly when phoneSignMs does not fall on today by server time.
            Assert.Equal(Chip.HaveChouJiangTimes.ToString(), chip.Times.text);
            Assert.Equal(!ManagerMediator.SystemTimeManager.IsToday(Chip.phoneSignMs), chip.SignRedPoint.activeSelf);
            GameSession.Click(chip.Close);
            Assert.False(GameSession.IsOpen(UIDefine.Name.ChipMain));
        }

        [Fact]
        public void PhoneRepliesUpdateTheDrawCountAndTheSignInBadge()
        {
            GameSession.LoggedIn();
            // Saved so the finally block can put back the login values that other tests rely on.
            long signMs = Chip.phoneSignMs;
            int times = Chip.HaveChouJiangTimes;
            long now = ManagerMediator.SystemTimeManager.ServerTime;
            // One day earlier in milliseconds: 24 × 3600 × 1000 = 86,400,000 ms before the server
            // time, so the sign-in does not count as today.
            long yesterday = now - 24L * 3600 * 1000;
            IdiomMainUIView main = GameSession.View<IdiomMainUIView>();
            GameSession.Open(UIDefine.Name.ChipMain);
            ChipMainUIView chip = GameSession.View<ChipMainUIView>();
            try
            {
                // Not signed in today: the home badge counts the sign-in as one more.
                Reply(MessageType.PhoneInitMessage, "{\"phoneSignMs\":" + yesterday + ",\"haveChouJiangTimes\":2}");
                Assert.Equal("3", main.PhoneTimes.text);
                Assert.Equal("2", chip.Times.text);
                Assert.True(chip.SignRedPoint.activeSelf);

                // After signing in today with 3 draws, the home badge stays 3 because no pending
                // sign-in is added any more, and the chip red point goes off.
                Reply(MessageType.PhoneSignMessage, "{\"phoneSignMs\":" + now + ",\"haveChouJiangTimes\":3}");
                Assert.Equal("3", main.PhoneTimes.text);
                Assert.Equal("3", chip.Times.text);
                Assert.False(chip.SignRedPoint.activeSelf);

                // With no draws left and the sign-in done, both labels read 0 and the home red dot
                // is hidden.
                Reply(MessageType.PhoneDrawMessage, "{\"haveChouJiangTimes\":0}");
                Assert.Equal("0", main.PhoneTimes.text);
                Assert.Equal("0", chip.Times.text);
                Assert.False(main.PhoneRedDot.activeSelf);

                Reply(MessageType.PhoneAddressMessage, "{}");
                Assert.True(GameSession.ShowsText("地址提交成功"), GameSession.Screen());
            }
            finally
            {
                Chip.phoneSignMs = signMs;
                Chip.HaveChouJiangTimes = times;
                GameSession.Close(UIDefine.Name.ChipMain);
            }
            // Checked after finally, so it verifies that the restore path itself closed the
            // screen.
            Assert.False(GameSession.IsOpen(UIDefine.Name.ChipMain));
        }

        /// <summary>
        /// Closing and reopening the home screen makes it read the platform flag again when it
        /// opens. The assert catches a reopen that fails without an error.
        /// </summary>
        private static void ReopenHome()
        {
            GameSession.Close(UIDefine.Name.IdiomMain);
            GameSession.Open(UIDefine.Name.IdiomMain);
            Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomMain));
        }

        [Fact]
        public void LeaderboardShowsOnIOSOnlyAndOpensGameCenter()
        {
            GameSession.LoggedIn();
            // On the default, non-iOS platform the leaderboard button starts hidden.
            Assert.False(GameSession.View<IdiomMainUIView>().RankingList.gameObject.activeSelf);
            NativeCodeGlobalInterface.IOSMode = true;
            try
            {
                ReopenHome();
                IdiomMainUIView main = GameSession.View<IdiomMainUIView>();
                Assert.True(main.RankingList.gameObject.activeSelf);
                // Remembers how many log lines exist, so only the lines logged by the click are
                // searched.
                int seen = Debug.History.Count;
                GameSession.Click(main.RankingList);
                Assert.Contains("GameCenter ShowLeaderboard", Debug.History.Skip(seen));
            }
            finally
            {
                NativeCodeGlobalInterface.IOSMode = false;
                // Reopens with the flag off, so the home screen is rebuilt in its normal state
                // before the final check.
                ReopenHome();
            }
            Assert.False(GameSession.View<IdiomMainUIView>().RankingList.gameObject.activeSelf);
        }

        [Fact]
        public void RewardedVideoOnTheDefaultPackageGrantsStaminaAndReportsProgressAndContribution()
        {
            GameSession.LoggedIn();
            IdiomModel model = Singleton<IdiomModel>.Instance;
            // The real ad path: no isBaiBao or debug shortcut, the TopOn stand-in initialised.
            Assert.False(model.isBaiBao);
            Assert.False(NativeCodeGlobalInterface.IsDebug());
            Assert.True(IdiomSDKManager.isInit);
            int videos = model.playerInfo.intData.dailyVideoCount;
            // No stamina, all of it still to recover (the title's countdown recomputes it from the end time).
            model.TiLi = 0;
            // The end time is the full recovery span ahead: MaxTiLiCount × EveryoneTiLiRecoverTime
            // seconds, converted to ms. For example, 5 × 300 s gives 1,500,000 ms.
            model.RecoverTiLiEndTime = ManagerMediator.SystemTimeManager.ServerTime + model.MaxTiLiCount * model.EveryoneTiLiRecoverTime * 1000L;
            IdiomMainUIView main = GameSession.View<IdiomMainUIView>();
            // With no stamina, the answer button opens the stamina screen instead of starting
            // play.
            GameSession.Click(main.GoToAnswer);
            Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomGetTiLi), GameSession.Screen());

            // The server stand-in runs in this process and logs each request it answers.
            TextWriter console = Console.Out;
            var log = new StringWriter();
            // Console output goes to the in-memory log, wrapped by TextWriter.Synchronized so that
            // writes from different threads don't interleave.
            Console.SetOut(TextWriter.Synchronized(log));
            try
            {
                GameSession.Click(GameSession.View<IdiomGetTiLiUIView>().GetTiLi);
                // Half a second lets the ad callback and the requests it sends complete.
                GameSession.Run(0.5f);
            }
            finally
            {
                // Restored in finally, so a failing click never leaves Console redirected for
                // later tests.
                Console.SetOut(console);
            }
            // A watched video refills stamina to the maximum and closes the stamina screen. The
            // log must show both the payment-progress request and the contribute request, and the
            // daily video count and its home label must each rise by one.
            Assert.Equal(model.MaxTiLiCount, model.TiLi);
            Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomGetTiLi), GameSession.Screen());
            Assert.Contains("action=ADD_PAYMENT_PROGRESS", log.ToString());
            Assert.Contains("action=contribute", log.ToString());
            Assert.Equal(videos + 1, model.playerInfo.intData.dailyVideoCount);
            Assert.Equal((videos + 1).ToString(), main.VideoNum.text);
        }
    }
}
