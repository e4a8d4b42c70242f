/*
 * Drives the running game through GameSession to test red packets and cash-out. Each test logs in,
 * clicks UI objects by view field or hierarchy path, advances frames with Run, and then checks the
 * IdiomModel singleton, RedPacketManager.Instance and the AnalyticsReporter event list. Active and
 * Text reach the panels under the manager's RedEnvelope child through the Envelope prefix.
 * AddMoney raises the balance by posting to the local server and has the manager read it back.
 * FillFirstTier clicks the test video until the first payment tier is full, and the WeChat
 * withdrawal test needs both before it taps a tier. The singletons outlive each test, so several
 * tests put back what they changed in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Red packets and cash: open a packet (J20), cash-out progress (J21), WeChat withdrawal (J22),
    /// payout records (J23), Alipay withdrawal (J24).
    /// </summary>
    public class RedPacketTests
    {
        /// <summary>
        /// Hierarchy prefix for the envelope panels, with its trailing slash. Active, Text and the
        /// path clicks append a child to it, such as "waitOpen/waitOpenClickButton".
        /// </summary>
        private const string Envelope = "RedPacketManager/RedEnvelope/";

        private static IdiomModel Model
        {
            get { return Singleton<IdiomModel>.Instance; }
        }

        private static RedPacketManager Red
        {
            get { return RedPacketManager.Instance; }
        }

        /// <summary>
        /// Gives false for a missing object as well as an inactive one, so a test can assert that a
        /// panel is closed without a failed lookup. activeInHierarchy is also false when any parent
        /// is inactive.
        /// </summary>
        private static bool Active(string path)
        {
            GameObject go = GameSession.Find(Envelope + path);
            return go != null && go.activeInHierarchy;
        }

        /// <summary>
        /// Unlike Active, this assumes the object exists and carries a Text component, and it fails
        /// otherwise.
        /// </summary>
        private static string Text(string path)
        {
            return GameSession.Find(Envelope + path).GetComponent<Text>().text;
        }

        /// <summary>
        /// Opens red packets on the server (redPackGain) until its balance reaches cents, then lets the
        /// game read the balance back (redPackInfo).
        /// </summary>
        private static void AddMoney(int cents)
        {
            using (var client = new HttpClient())
            {
                string url = "http://127.0.0.1:" + GameSession.Port + "/redPack.htm?action=redPackGain";
                string body = "{\"id\":\"" + Model.GetPlayerID() + "\"}";
                // Each redPackGain post opens one more packet on the server, and the reply carries
                // the running redPackTotal. The loop stops once the total reaches cents, or after
                // 1000 posts, in which case the balance can still be short. The Alipay test passes
                // 15000 and then expects playerMoney of at least 150, so the total counts
                // hundredths of the game's balance.
                for (int i = 0; i < 1000; i++)
                {
                    // Result blocks the test thread on each async call, which keeps the posts in
                    // order. The body names the player by id, and the server listens on the
                    // loopback port that GameSession exposes.
                    var reply = client.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json")).Result;
                    if ((int)JsonNode.Parse(reply.Content.ReadAsStringAsync().Result)["redPackTotal"] >= cents)
                    {
                        break;
                    }
                }
            }
            // The posts change only the server's total. The manager therefore asks for
            // redPackInfo, and half a second of frames lets that reply update playerMoney before
            // the caller checks it.
            Red.SendGetRedPackInfoMsg();
            GameSession.Run(0.5f);
        }

        /// <summary>
        /// Videos (ADD_PAYMENT_PROGRESS "Video") until the first open tier is full.
        /// </summary>
        private static void FillFirstTier()
        {
            var main = GameSession.View<IdiomMainUIView>();
            // A tier is full at 10000, which shows at home as 100% because Percent divides
            // progress by 100. The loop stops after 100 clicks, so a tier that never fills fails
            // the assertion below instead of hanging the test.
            for (int i = 0; i < 100 && Model.paymentProgressData[0].progress < 10000; i++)
            {
                GameSession.Click(main.TestVideo);
            }
            Assert.Equal(10000, Model.paymentProgressData[0].progress);
        }

        /// <summary>
        /// Path of the cash button on the row-th tier element of the TiXian view, where row is the
        /// zero-based number in the element's name. The path resolves only while TiXian is open.
        /// </summary>
        private static string TierButton(int row)
        {
            return GameSession.ViewPath(UIDefine.Name.TiXian) + "/Bg/CenterCon/BottomContent/ScrollRect/TiXianElement (" + row + ")/CashBtn";
        }

        [Fact]
        public void FloatingPacketOpensThroughVideoIntoGetHongBao()
        {
            GameSession.LoggedIn();
            var main = GameSession.View<IdiomMainUIView>();
            // The server says a packet waits (redPackRand/redPackInfo): it floats on home.
            Red.isHaveRedCash = true;
            Red.RefreshState();
            Assert.True(main.RedPacketButtonView.GetAD.gameObject.activeInHierarchy);
            GameSession.Click(main.RedPacketButtonView.GetAD);
            Assert.True(Active("waitOpen"));
            float before = Red.playerMoney;
            Model.IsTurnGetRed = false;
            // The open button plays a rewarded video first, so one must be ready. The payout
            // follows the video and a server reply, hence the one-second Run before GetHongBao is
            // expected.
            IdiomSDKManager.loadVideo();
            GameSession.Click(Envelope + "waitOpen/waitOpenClickButton");
            GameSession.Run(1f);
            Assert.True(GameSession.IsOpen(UIDefine.Name.GetHongBao), GameSession.Screen());
            var hongBao = GameSession.View<GetHongBaoUIView>();
            // The label is the amount followed by 元, so "0.35元" parses to 0.35. The balance must
            // rise by exactly that amount, compared to three decimals to absorb float rounding.
            float amount = float.Parse(hongBao.Money.text.TrimEnd('元'));
            Assert.True(amount > 0);
            Assert.Equal(before + amount, Red.playerMoney, 3);
            Assert.Equal(Red.playerMoney + "元", Red.cashNum.text);
            // The new balance is also saved under the player id followed by "PlayerMoney". The
            // restart below expects a new manager to show this value before any server reply.
            Assert.Equal(Red.playerMoney, PlayerPrefs.GetFloat(PlayerPrefs.GetString("PlayerId", "") + "PlayerMoney"));
            Assert.Equal(ManagerMediator.TextDict.GetString(TextDictType.Yuan, Red.playerMoney), main.RedPacketMoney.text);
            // The packet is taken: home shows the balance instead.
            Assert.False(Red.isHaveRedCash);
            Assert.False(Active("waitOpen"));
            Assert.Equal(Red.cashNum.text, main.RedPacketButtonView.GetCashText.text);
            GameSession.Click(hongBao.GotoBtn);
            Assert.False(GameSession.IsOpen(UIDefine.Name.GetHongBao));
            Assert.True(GameSession.IsOpen(UIDefine.Name.TiXian));
            GameSession.Close(UIDefine.Name.TiXian);

            // The next start shows the saved balance until the server's arrives.
            float money = Red.playerMoney;
            // Keeps the live manager, clears the singleton, and invokes the private static factory
            // by reflection. This builds a second manager as on a fresh start, and Red now returns
            // the new one.
            RedPacketManager running = Red;
            RedPacketManager.Instance = null;
            typeof(ContextEntrance).GetMethod("CreateRedPacketManager", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            RedPacketManager restarted = Red;
            try
            {
                Assert.Equal(money + "元", restarted.cashNum.text);
                Assert.Equal(money, restarted.GetPlayerMoney());
            }
            finally
            {
                // Puts the live manager back and destroys the extra one, so later tests find a
                // single manager. Unity applies Destroy at the end of a frame, which the short Run
                // provides.
                RedPacketManager.Instance = running;
                UnityEngine.Object.Destroy(restarted.gameObject);
                GameSession.Run(0.1f);
            }
        }

        [Fact]
        public void VideoRaisesProgressAndLevelWinOpensThePacket()
        {
            GameSession.LoggedIn();
            var main = GameSession.View<IdiomMainUIView>();
            // The count is read first, so the test holds whatever earlier tests have clicked.
            int videos = Model.playerInfo.intData.dailyVideoCount;
            GameSession.Click(main.TestVideo);
            Assert.Equal(videos + 1, Model.playerInfo.intData.dailyVideoCount);
            Assert.Equal((videos + 1).ToString(), main.VideoNum.text);
            // Percent shows the first tier in hundredths of a percent, with up to two decimals:
            // progress 2550 becomes "25.5%".
            Assert.Equal((Model.paymentProgressData[0].progress / 100f).ToString("0.##") + "%", main.Percent.text);
            // A level win ("Barrier") opens the red packet panel and does not count as a video.
            bool endOpenRed = Model.IsEndOpenRed;
            try
            {
                MessageManager.Instance.SendPaymentProgressByBarrier();
                GameSession.Run(0.5f);
                Assert.True(Model.IsEndOpenRed);
                Assert.True(Active("waitOpen"));
                Assert.Equal(videos + 1, Model.playerInfo.intData.dailyVideoCount);
                GameSession.Run(3f);
                GameSession.Click(Envelope + "waitOpen/waitOpenCloseButton");
                Assert.False(Active("waitOpen"));
            }
            finally
            {
                Model.IsEndOpenRed = endOpenRed;
            }
        }

        [Fact]
        public void WeChatWithdrawalPaysAFullTierOnce()
        {
            GameSession.LoggedIn();
            FillFirstTier();
            var tier = Model.paymentConfigProgress[0];
            AddMoney(tier.platformMoney);
            GameSession.Click(GameSession.View<IdiomMainUIView>().CashBtn);
            Assert.True(GameSession.IsOpen(UIDefine.Name.TiXian));
            float before = Red.playerMoney;
            // The analytics value holds the tier amount in yuan: platformMoney 30 becomes 0.3, so
            // the events read "cashOut check=CashOutByNormal_0.3".
            string value = "CashOutByNormal_" + (tier.platformMoney / 100f);
            // Counted before the taps because the event list also holds events from earlier tests.
            // The assertion compares the growth, not the total.
            int checks = AnalyticsReporter.Events.Count(e => e == "cashOut check=" + value);
            // A double tap sends juniorWeixinCash twice: one is paid, the other is refused as under review.
            GameObject button = GameSession.Find(TierButton(0));
            // Engine.Click reports whether each tap reached the button. No frames pass between the
            // two taps, so the second request goes out before the first is answered.
            Assert.True(Engine.Click(button));
            Assert.True(Engine.Click(button));
            GameSession.Run(1f);
            Assert.Contains("cashOut success=" + value, AnalyticsReporter.Events);
            // Two taps still give one new check event and one tier off the balance: a tier of 30
            // taken from a balance of 1.00 leaves 0.70.
            Assert.Equal(checks + 1, AnalyticsReporter.Events.Count(e => e == "cashOut check=" + value));
            Assert.Equal(before - tier.platformMoney / 100f, Red.playerMoney, 3);
            Assert.Equal(Red.playerMoney + "元", Red.cashNum.text);
            Assert.Equal(ManagerMediator.TextDict.GetString(TextDictType.Yuan, Red.playerMoney), GameSession.View<IdiomMainUIView>().RedPacketMoney.text);
            // The paid tier id is stored once in paymentList and removed from
            // paymentConfigProgress, which keeps that tier from being paid again.
            Assert.Equal(1, Model.playerInfo.intListData.paymentList.Count(id => id == tier.id));
            Assert.DoesNotContain(Model.paymentConfigProgress, c => c.id == tier.id);
            // TiXian reopened without the paid tier.
            Assert.True(GameSession.IsOpen(UIDefine.Name.TiXian));
            Assert.Equal(Red.playerMoney.ToString("0.##"), GameSession.View<TiXianUIView>().CurMoney.text);
            GameSession.Close(UIDefine.Name.TiXian);
        }

        [Fact]
        public void WeChatWithdrawalRefusesShortMoneyOrProgress()
        {
            GameSession.LoggedIn();
            GameSession.Click(GameSession.View<IdiomMainUIView>().CashBtn);
            // The balance is written directly below without the server, so it is put back in
            // finally even when an assertion fails.
            float money = Red.playerMoney;
            try
            {
                int last = Model.paymentConfigProgress.Count - 1;
                // The last tier must be unfilled for its refusal to come from progress. Setting
                // the balance to 10000 before that click rules out the money check.
                Assert.True(Model.paymentProgressData[last].progress < 10000);
                Red.playerMoney = 0f;
                GameSession.Click(TierButton(0));
                Assert.True(GameSession.ShowsText("金额不足"));
                Red.playerMoney = 10000f;
                GameSession.Click(TierButton(last));
                Assert.True(GameSession.ShowsText("提现进度不足"));
                // The top button only says whether 300 yuan is reached.
                Red.playerMoney = 0f;
                GameSession.Click(GameSession.View<TiXianUIView>().CashBtn);
                Assert.True(GameSession.ShowsText("金额不足"));
            }
            finally
            {
                Red.playerMoney = money;
            }
            GameSession.Close(UIDefine.Name.TiXian);
        }

        [Fact]
        public void PayoutRecordsOpenFromTiXian()
        {
            GameSession.LoggedIn();
            GameSession.Click(GameSession.View<IdiomMainUIView>().CashBtn);
            GameSession.Click(GameSession.View<TiXianUIView>().CashRecordBtn);
            GameSession.Run(0.5f);
            Assert.True(GameSession.IsOpen(UIDefine.Name.RedPackRecord), GameSession.Screen());
            var view = GameSession.View<RedPackRecordUIView>();
            var records = Model.paymentRecordData;
            // Pages hold six records, so the page count is the ceiling of count/6 and never below
            // one. Thirteen records give (13+5)/6 = 3, and an empty list still shows 1/1.
            Assert.Equal("1/" + Math.Max(1, (records.Count + 5) / 6), view.YeText.text);
            // Inactive rows are left out, so only filled rows count, and page one shows the first
            // six records in list order.
            RecordElement[] rows = view.GetComponentsInChildren<RecordElement>(false);
            Assert.Equal(Math.Min(6, records.Count), rows.Length);
            for (int i = 0; i < rows.Length; i++)
            {
                Assert.Equal(records[i].desc, rows[i].Con.text);
                Assert.Equal(records[i].time, rows[i].Time.text);
            }
            GameSession.Close(UIDefine.Name.RedPackRecord);
            GameSession.Close(UIDefine.Name.TiXian);
        }

        [Fact]
        public void PayoutRecordsPageBySixWithEndPrompts()
        {
            GameSession.LoggedIn();
            var saved = Model.paymentRecordData;
            try
            {
                // Thirteen made-up records split into pages of 6, 6 and 1, so the last page has a
                // single row and both ends of the list can be reached.
                Model.paymentRecordData = Enumerable.Range(1, 13)
                    .Select(i => new BallPlayerInfo.PaymentRecordData { desc = "微信提现" + i, time = "2024-01-" + i.ToString("00") })
                    .ToList();
                GameSession.Open(UIDefine.Name.RedPackRecord);
                var view = GameSession.View<RedPackRecordUIView>();
                Assert.Equal("1/3", view.YeText.text);
                // At either end the button only shows a prompt, and the page number stays the
                // same.
                GameSession.Click(view.PriorBtn);
                Assert.True(GameSession.ShowsText("已到最前页"));
                GameSession.Click(view.NextBtn);
                Assert.Equal("2/3", view.YeText.text);
                Assert.Equal("微信提现7", view.GetComponentsInChildren<RecordElement>(false)[0].Con.text);
                GameSession.Click(view.NextBtn);
                Assert.Equal("3/3", view.YeText.text);
                RecordElement[] rows = view.GetComponentsInChildren<RecordElement>(false);
                Assert.Single(rows);
                Assert.Equal("微信提现13", rows[0].Con.text);
                GameSession.Click(view.NextBtn);
                Assert.True(GameSession.ShowsText("已到最后页"));
                Assert.Equal("3/3", view.YeText.text);
                GameSession.Click(view.PriorBtn);
                Assert.Equal("2/3", view.YeText.text);
            }
            finally
            {
                Model.paymentRecordData = saved;
            }
            GameSession.Close(UIDefine.Name.RedPackRecord);
        }

        [Fact]
        public void AlipayWithdrawalBelowAndAboveTheLimit()
        {
            GameSession.LoggedIn();
            GameSession.Open(UIDefine.Name.RedPacketTiXian);
            var view = GameSession.View<RedPacketTiXianUIView>();
            Assert.Equal(ManagerMediator.TextDict.GetString(TextDictType.CurMoney, Red.playerMoney), view.Money.text);
            // With no earlier draw, the record button opens its own screen. After the draw below,
            // the same button shows the envelope's cashRecord panel instead.
            if (!Red.isHaveDrawRecord)
            {
                GameSession.Click(view.TiXianJiLu);
                GameSession.Run(0.5f);
                Assert.True(GameSession.IsOpen(UIDefine.Name.RedPacketTiXianJiLu));
                GameSession.Close(UIDefine.Name.RedPacketTiXianJiLu);
            }
            // Below the chosen limit: the prompt names it.
            Assert.True(Red.playerMoney < 150);
            GameSession.Click(view.TiXianBtn);
            Assert.True(Active("cashTips/Panel"));
            Assert.Equal("红包金额达到150.00元方可提现", Text("cashTips/Panel/cashMaxNumText2"));
            GameSession.Click(view.SelectMoney[3]);
            Assert.Equal(500, view.SelectMoneyNum);
            GameSession.Click(view.TiXianBtn);
            Assert.Equal("红包金额达到500.00元方可提现", Text("cashTips/Panel/cashMaxNumText2"));
            GameSession.Click(Envelope + "cashTips/Panel/closeCashTipsButton");
            Assert.False(Active("cashTips"));
            // Above it: the form, checked field by field, then redPackDraw for the whole balance.
            GameSession.Click(view.SelectMoney[0]);
            AddMoney(15000);
            Assert.True(Red.playerMoney >= 150);
            GameSession.Click(view.TiXianBtn);
            Assert.True(Active("fillInfo"));
            // Fields are checked one at a time. An empty submit names the name field first, and a
            // ten-digit phone number is refused until an eleven-digit one is typed.
            GameSession.Click(Envelope + "fillInfo/subFillInfoButton");
            Assert.True(GameSession.ShowsText("请输入姓名"));
            GameSession.Type(Envelope + "fillInfo/nameInput", "张三");
            GameSession.Type(Envelope + "fillInfo/acountInput", "zhangsan@example.com");
            GameSession.Type(Envelope + "fillInfo/phoneInput", "1380013800");
            GameSession.Click(Envelope + "fillInfo/subFillInfoButton");
            Assert.True(GameSession.ShowsText("请输入正确的手机号"));
            GameSession.Type(Envelope + "fillInfo/phoneInput", "13800138000");
            GameSession.Click(Envelope + "fillInfo/subFillInfoButton");
            // The accepted form sends redPackDraw for the whole balance. This leaves the balance
            // at 0 and marks that a draw record now exists.
            GameSession.Run(1f);
            Assert.True(Active("SubInfo"), GameSession.Screen());
            Assert.Equal("zhangsan@example.com（已绑定）", Text("SubInfo/acountText"));
            Assert.Equal(0f, Red.playerMoney);
            Assert.True(Red.isHaveDrawRecord);
            GameSession.Click(Envelope + "SubInfo/closeSubInfoButton");
            GameSession.Run(0.5f);
            Assert.False(Active("SubInfo"));
            Assert.False(Active("fillInfo"));
            // The record screen shows the order just made.
            GameSession.Click(view.TiXianJiLu);
            GameSession.Run(0.5f);
            Assert.True(Active("cashRecord"));
            // The order id is the record text after its prefix. The SubInfo id text must be the
            // id's first eight characters followed by the player id.
            string orderId = Text("cashRecord/recordID").Substring("订单号:".Length);
            Assert.Equal(orderId.Substring(0, 8) + RedPacketManager.playerId, Text("SubInfo/idText"));
            GameSession.Click(Envelope + "cashRecord/closeCashRecordButton");
            GameSession.Run(0.5f);
            Assert.False(Active("cashRecord"));
            GameSession.Close(UIDefine.Name.RedPacketTiXian);
        }
    }
}
