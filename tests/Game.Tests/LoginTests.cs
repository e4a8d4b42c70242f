/*
 * Checks the login flow against the message layer. It covers a normal WeChat login, a login under
 * a package name missing from the app list, failed and error-coded replies fed in through Reply,
 * retrying when the server can't be reached, and the quit-game signal. Debug.History is the record
 * of what the code did, and tests count only the lines added after a saved index. Environment
 * variables, debug mode, the server URL and signal listeners are restored in finally blocks.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.Game.Promote;
using com.bribevex.Context.UI;
using com.bribevex.nativecode;
using com.bribevex.SDK.Http;
using com.bribevex.SDK.RedPacket;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LoginTests
    {
        [Fact]
        public void WeChatLoginStoresThePlayerAndOpensHome()
        {
            GameSession.LoggedIn();
            Assert.False(GameSession.IsOpen(UIDefine.Name.Login));
            Assert.True(MessageManager.IsInitSuccess);
            Assert.False(string.IsNullOrEmpty(PlayerPrefs.GetString("playerID", "")));
            Assert.False(string.IsNullOrEmpty(PlayerPrefs.GetString("openId", "")));

            // A package missing from the app list logs in too, on the default entry's numbers.
            int seen = Debug.History.Count;
            System.Environment.SetEnvironmentVariable("GAME_PACKAGE_NAME", "com.unlisted.idiom");
            try
            {
                Singleton<LoginModel>.Instance.GotoLogin();
                GameSession.Run(0.5f);
                Assert.DoesNotContain(Debug.History.Skip(seen), l => l.StartsWith("Exception"));
                Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomMain));
                // The default app entry gives a maximum stamina of 20.
                Assert.Equal(20, ConfigManager.AppInfoConfig.GetAppMaxTiliCount());
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("GAME_PACKAGE_NAME", null);
                // That login made the share URL with the unlisted package name.
                Singleton<PromoteModel>.Instance.InitShareUrl();
            }
        }

        private static void Reply(string type, string json)
        {
            // Feeds a server reply straight into DispatchMessage as UTF-8 JSON, then runs 0.1 s so
            // handlers and prompts appear.
            MessageManager.Instance.DispatchMessage(new Message { Type = type, Payload = Encoding.UTF8.GetBytes(json) });
            GameSession.Run(0.1f);
        }

        [Fact]
        public void FailedWeChatLoginRepliesShowTheirPromptAndStopTheChain()
        {
            GameSession.LoggedIn();
            string playerId = PlayerPrefs.GetString("playerID", "");
            // A failed WeChat login and a failed user-info request each show their own prompt and
            // stop before the reply's playerId is stored, so the saved ID stays the same.
            Reply(MessageType.WeiXinLogin, "{\"success\":false,\"userInfoReqSuccess\":true,\"playerId\":\"other\"}");
            Assert.True(GameSession.ShowsText("微信登录失败"), GameSession.Screen());
            Reply(MessageType.WeiXinLogin, "{\"success\":true,\"userInfoReqSuccess\":false,\"playerId\":\"other\"}");
            Assert.True(GameSession.ShowsText("用户信息获取失败"), GameSession.Screen());
            Assert.Equal(playerId, PlayerPrefs.GetString("playerID", ""));
        }

        [Fact]
        public void ReplyWithAnErrorCodeShowsItsTextAndRunsNoHandler()
        {
            GameSession.LoggedIn();
            BallPlayerInfo info = Singleton<IdiomModel>.Instance.playerInfo;
            // Error code 5 shows the text mapped to it, and the login handler does not run:
            // playerInfo stays the same object.
            Reply(MessageType.LoginMessage, "{\"errorCode\":5,\"createTime\":1}");
            Assert.True(GameSession.ShowsText("登录已过期，请重新登录"), GameSession.Screen());
            Assert.Same(info, Singleton<IdiomModel>.Instance.playerInfo);

            // A code with no text shows nothing, except in debug builds.
            Reply(MessageType.LoginMessage, "{\"errorCode\":999}");
            Assert.False(GameSession.ShowsText("not exist code"));
            bool debug = NativeCodeGlobalInterface.DebugMode;
            NativeCodeGlobalInterface.DebugMode = true;
            try
            {
                Reply(MessageType.LoginMessage, "{\"errorCode\":999}");
                // In debug mode an unmapped code shows a prompt naming the code.
                Assert.True(GameSession.ShowsText("not exist code:999"), GameSession.Screen());
            }
            finally
            {
                NativeCodeGlobalInterface.DebugMode = debug;
            }
            Assert.Same(info, Singleton<IdiomModel>.Instance.playerInfo);
        }

        [Fact]
        public void UnreachableServerRetriesTheLoginThenAsksAndConfirmRetries()
        {
            GameSession.LoggedIn();
            // Binding port 0 takes a free loopback port. Stopping the listener leaves that port
            // with nothing behind it, so requests to it fail at once.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int deadPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = RedPacketManager.Instance.url;
            RedPacketManager.Instance.url = "http://127.0.0.1:" + deadPort + "/";
            // The flag is cleared so the later Confirm can be seen setting it again.
            RedPacketManager.IsInitSuccess = false;
            int seen = Debug.History.Count;
            try
            {
                MessageManager.Instance.SendWeChatLogin(MessageManager.Instance.code);
                GameSession.Run(1f);
                // The first failure sends the WeChat login again; the second opens the box.
                Assert.True(Debug.History.Skip(seen).Count(l => l.Contains("request failed: juniorWeixinLogin")) >= 2);
                Assert.True(GameSession.IsOpen(UIDefine.Name.MessageBox1));
            }
            finally
            {
                // The real URL is restored before Confirm so the retry reaches the server and the
                // login finishes.
                RedPacketManager.Instance.url = url;
            }
            GameSession.Click(GameSession.ViewPath(UIDefine.Name.MessageBox1) + "/Confirm");
            GameSession.Run(2f);
            Assert.False(GameSession.IsOpen(UIDefine.Name.MessageBox1));
            Assert.True(RedPacketManager.IsInitSuccess);
            Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomMain));
        }

        [Fact]
        public void QuitGameAllowsReloginDispatchesItAndLogsOut()
        {
            GameSession.LoggedIn();
            var signals = Singleton<LoginSignalManager>.Instance.CommandSignalManager;
            int relogins = 0;
            // The counter records ReloginSignal dispatches and is removed in finally.
            System.Action counter = () => relogins++;
            signals.ReloginSignal.AddListener(counter);
            // Relogin starts disallowed, so the quit signal must be what allows it.
            ReloginCommand.IsCanUse = false;
            int seen = Debug.History.Count;
            try
            {
                signals.LoginQuitGameSignal.Dispatch();
            }
            finally
            {
                signals.ReloginSignal.RemoveListener(counter);
            }
            Assert.True(ReloginCommand.IsCanUse);
            Assert.Equal(1, relogins);
            Assert.Contains("WeChat logout", Debug.History.Skip(seen));
        }
    }
}
