/*
 * Exercises the referral screens of a logged-in session: the invite summary with its friend slots,
 * the paged friend list, collecting friends' unread money, contribution records, recruit rewards,
 * the share poster and referral cash-out. Most tests enter through OpenInvite and check both the
 * PromoteInfo model and the labels of the views. Child reaches view elements that have no field by
 * their hierarchy path. Server replies either come from the session after a short Run or are
 * injected with Reply. Money values are in hundredths of a yuan and are turned into yuan text by
 * dividing by 100.
 */
using System;
using System.Linq;
using System.Text;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.Game.Promote;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.Http;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZXing;
using ZXing.Common;

namespace Game.Tests
{
    public class PromoteTests
    {
        /// <summary>
        /// Re-read on each access, so after a test replaces PromoteInfo every use of Info sees the
        /// new object.
        /// </summary>
        private static PromoteInfo Info => Singleton<PromoteModel>.Instance.PromoteInfo;

        /// <summary>
        /// Logs in, taps Invite on the home screen and waits 0.5 s for the invite data. It fails
        /// with a screen dump if the view did not open.
        /// </summary>
        private static InviteUIView OpenInvite()
        {
            GameSession.LoggedIn();
            GameSession.Click(GameSession.View<IdiomMainUIView>().Invite);
            GameSession.Run(0.5f);
            Assert.True(GameSession.IsOpen(UIDefine.Name.Invite), GameSession.Screen());
            return GameSession.View<InviteUIView>();
        }

        /// <summary>
        /// Looks an object up by path beneath the named view's root. A missing path fails with the
        /// path and the current screen in the message.
        /// </summary>
        private static GameObject Child(UIDefine.Name name, string path)
        {
            GameObject go = GameSession.Find(GameSession.ViewPath(name) + "/" + path);
            Assert.True(go != null, path + "\n" + GameSession.Screen());
            return go;
        }

        /// <summary>
        /// Divides by 100 and appends the unit using float's default formatting. So 350 gives
        /// "3.5元" with no fixed decimals, unlike the f2 text on the cash-out screen.
        /// </summary>
        private static string Yuan(float cents)
        {
            return (cents / 100f) + "元";
        }

        [Fact]
        public void InviteShowsMoneyAndFriendsAndOpensInviterFriendListAndRules()
        {
            InviteUIView invite = OpenInvite();
            // The summary money uses the same formatting as Yuan. The friend counts and slot names
            // come from the session's login data.
            Assert.Equal(Yuan(Info.relationLegalMoney), invite.Money.text);
            Assert.Equal("徒弟：3人", invite.TuDiNums.text);
            Assert.Equal("徒孙：3人", invite.TuSunNums.text);
            Assert.Equal("李白", invite.TuDis[0].Name.text);
            // 徒孙 slots go two per 徒弟: 李白's two, then 杜甫's one, then empty.
            Assert.Equal("高适", invite.TuSuns[1].Name.text);
            Assert.Equal("岑参", invite.TuSuns[2].Name.text);
            // The fourth TuSuns slot has no friend, so its FriendsGo object is hidden. The third
            // TuDis slot shows its WeiYanZheng marker.
            Assert.False(invite.TuSuns[3].FriendsGo.activeSelf);
            Assert.True(invite.TuDis[2].WeiYanZheng.activeSelf);

            // The ShiFu button and a TuDis slot both open the friend info screen, filled with the
            // tapped person's role or contribution. Quit closes it before the next tap.
            GameSession.Click(invite.ShiFu);
            Assert.True(GameSession.ShowsText("身份：师父"), GameSession.Screen());
            Assert.True(GameSession.ShowsText("孟浩然"));
            GameSession.Click(GameSession.View<InviteFriendInfoUIView>().Quit);
            GameSession.Click(invite.TuDis[0].ClickFriend);
            Assert.True(GameSession.ShowsText("累计贡献：3.50元"), GameSession.Screen());
            GameSession.Click(GameSession.View<InviteFriendInfoUIView>().Quit);
            Assert.False(GameSession.IsOpen(UIDefine.Name.InviteFriendInfo));

            // One page holds all three TuSun entries, so the pager reads 1/1 and the total reads
            // 3.
            GameSession.Click(invite.TuSunMore);
            InviteMoreFriendsUIView more = GameSession.View<InviteMoreFriendsUIView>();
            Assert.Equal("徒孙", more.Title.text);
            Assert.Equal("1/1", more.txPage.text);
            Assert.Equal("共3人", more.txTotal.text);
            GameSession.Click(more.Quit);

            GameSession.Click(invite.GuiZeShuoMing);
            Assert.True(GameSession.IsOpen(UIDefine.Name.InviteGuiZeShuoMing));
            GameSession.Click(GameSession.View<InviteGuiZeShuoMingUIView>().Quit);
            GameSession.Click(invite.Quit);
            Assert.False(GameSession.IsOpen(UIDefine.Name.InviteGuiZeShuoMing));
            Assert.False(GameSession.IsOpen(UIDefine.Name.Invite));
        }

        [Fact]
        public void MoreFriendsPagesNineAtATimeAndStopsAtBothEnds()
        {
            GameSession.LoggedIn();
            PromoteInfo saved = Info;
            var tree = new InviteInfo();
            // Builds ten TuDi children. The last one, index 9, has ident false and 50 unread
            // money; the other nine have ident true and no unread money.
            for (int i = 0; i < 10; i++)
            {
                tree.childInfos.Add(new ChildInfo { weiXinName = "友" + i, ident = i != 9, unreadMoney = i == 9 ? 50 : 0 });
            }
            Singleton<PromoteModel>.Instance.PromoteInfo = new PromoteInfo { inviteInfo = tree };
            // InitChilds is called after the replacement so that the child lists the view reads
            // are built from the new tree.
            Info.InitChilds();
            try
            {
                GameSession.Open(UIDefine.Name.InviteMoreFriends, FriendsType.TuDi);
                InviteMoreFriendsUIView more = GameSession.View<InviteMoreFriendsUIView>();
                // Nine per page over ten friends gives ceil(10 / 9) = 2 pages. Prepage on page 1
                // and Nextpage on page 2 both leave the page unchanged.
                Assert.Equal("1/2", more.txPage.text);
                GameSession.Click(more.Prepage);
                Assert.Equal("1/2", more.txPage.text);
                GameSession.Click(more.Nextpage);
                Assert.Equal("2/2", more.txPage.text);
                // The last page shows the tenth friend in slot 0 and hides the other eight.
                Assert.Equal("友9", more.friendViews[0].Name.text);
                Assert.Equal(1, more.friendViews.Count(v => v.Transform.gameObject.activeSelf));
                // An unverified friend's money shows no badge.
                Assert.False(more.friendViews[0].Money.gameObject.activeSelf);
                GameSession.Click(more.Nextpage);
                Assert.Equal("2/2", more.txPage.text);
                GameSession.Click(more.Prepage);
                // Back on page 1, slot 8 holds the friend at index 8.
                Assert.Equal("友8", more.friendViews[8].Name.text);
                GameSession.Click(more.Quit);
            }
            finally
            {
                // Restoring the saved PromoteInfo keeps the login tree for later tests; the view
                // has already been closed by Quit.
                Singleton<PromoteModel>.Instance.PromoteInfo = saved;
            }
            Assert.False(GameSession.IsOpen(UIDefine.Name.InviteMoreFriends));
        }

        [Fact]
        public void CollectAddsTheFriendsUnreadMoneyAndHidesTheBadges()
        {
            InviteUIView invite = OpenInvite();
            float before = Info.relationLegalMoney;
            // The expected gain is the unread money summed over both children and grandchildren
            // before the tap.
            int unread = Info.AllChilds.Concat(Info.AllGrandChilds).Sum(f => f.unreadMoney);
            GameSession.Click(invite.YiJianLingQu);
            // One second lets the collect reply arrive. The balance and its Yuan text then rise by
            // the sum, every ClickMoney badge in both slot lists is hidden, and each child's
            // unread money is 0.
            GameSession.Run(1f);
            Assert.Equal(before + unread, Info.relationLegalMoney);
            Assert.Equal(Yuan(before + unread), invite.Money.text);
            Assert.All(invite.TuDis.Concat(invite.TuSuns), slot => Assert.False(slot.ClickMoney.gameObject.activeInHierarchy));
            Assert.All(Info.AllChilds, f => Assert.Equal(0, f.unreadMoney));
            GameSession.Click(invite.Quit);
        }

        [Fact]
        public void ContributionRecordsShowEachDayInYuanWithItsDate()
        {
            InviteUIView invite = OpenInvite();
            GameSession.Click(invite.GongXianJiLu);
            Assert.True(GameSession.IsOpen(UIDefine.Name.InviteGongXianJiLu));
            // There are three daily records. Row (1) is the second record element and is expected
            // to be yesterday's, with 120 + 40 = 160 shown as two-decimal yuan.
            Assert.Equal(3, Info.GCRelateLegalMoneyDayRecord.record.Count);
            string row = "Panel/Record/InviteGongXianRecordElementView (1)/";
            Assert.Equal("徒弟贡献：1.20元", Child(UIDefine.Name.InviteGongXianJiLu, row + "TuDi").GetComponent<Text>().text);
            Assert.Equal("徒孙贡献：0.40元", Child(UIDefine.Name.InviteGongXianJiLu, row + "TuSun").GetComponent<Text>().text);
            Assert.Equal("累计贡献1.60元", Child(UIDefine.Name.InviteGongXianJiLu, row + "Total").GetComponent<Text>().text);
            // Compared with the test machine's local date, not with the server clock.
            Assert.Equal(DateTime.Now.AddDays(-1).ToString("MM月dd日"), Child(UIDefine.Name.InviteGongXianJiLu, row + "Time/Value").GetComponent<Text>().text);
            GameSession.Click(GameSession.View<InviteGongXianJiLuUIView>().Quit);
            GameSession.Click(invite.Quit);
        }

        /// <summary>
        /// Path template: {0} is the zero-based row and {1} is the child name within it.
        /// </summary>
        private const string RecruitRow = "Panel/Info/ScrollView/InviteZhaoMuHaoYouElementView ({0})/{1}";

        private static bool RowShows(int row, string part)
        {
            // Returns whether that part of the recruit row is itself active. It goes through
            // Child, so a missing row fails with a screen dump.
            return Child(UIDefine.Name.InviteZhaoMuHaoYou, string.Format(RecruitRow, row, part)).activeSelf;
        }

        [Fact]
        public void RecruitRewardsOfferReachedRowsAndClaimAddsTheReward()
        {
            InviteUIView invite = OpenInvite();
            GameSession.Click(invite.ZhaoMuHaoYou);
            GameSession.Run(0.5f);
            Assert.True(GameSession.IsOpen(UIDefine.Name.InviteZhaoMuHaoYou), GameSession.Screen());
            Assert.True(GameSession.ShowsText("好友观看3次视频即验证成功"));
            // Rows 1, 2, 5, 10 friends; two friends are verified.
            Assert.Equal(new[] { 1, 2, 5, 10 }, Singleton<PromoteModel>.Instance.GetTaskFriendConfig().Select(c => c.friendCount));
            // The reached rows (1 and 2 friends) hide the recruit button. The 5-friend row shows
            // it and no claim button, while row 0 offers a claim.
            Assert.False(RowShows(0, "ZhaoMuBtn"));
            Assert.True(RowShows(2, "ZhaoMuBtn"));
            Assert.False(RowShows(2, "GetBtn"));
            Assert.True(RowShows(0, "GetBtn"), GameSession.Screen());

            float before = Info.relationLegalMoney;
            GameSession.Click(Child(UIDefine.Name.InviteZhaoMuHaoYou, string.Format(RecruitRow, 0, "GetBtn")).GetComponent<EventTriggerListener>());
            // Claiming row 0 adds 100 to the balance, records task 201 in friendTaskList, and
            // replaces the claim button with YiLingQu.
            Assert.Equal(before + 100, Info.relationLegalMoney);
            Assert.Contains(201, Info.intListData.friendTaskList);
            Assert.False(RowShows(0, "GetBtn"));
            Assert.True(RowShows(0, "YiLingQu"));

            // A reward the server refuses (already claimed) changes nothing.
            Singleton<PromoteMessage>.Instance.SendTaskReward(201);
            GameSession.Run(0.5f);
            // After the half-second wait the balance is still the value it had after the single
            // claim.
            Assert.Equal(before + 100, Info.relationLegalMoney);

            // An unmet row's recruit button opens the share poster.
            GameSession.Click(Child(UIDefine.Name.InviteZhaoMuHaoYou, string.Format(RecruitRow, 3, "ZhaoMuBtn")).GetComponent<EventTriggerListener>());
            // The tap on row 3, the 10-friend row, opened the share screen. It is closed by name
            // before leaving the recruit and invite screens.
            Assert.True(GameSession.IsOpen(UIDefine.Name.Share));
            GameSession.Close(UIDefine.Name.Share);
            GameSession.Click(GameSession.View<InviteZhaoMuHaoYouUIView>().Quit);
            GameSession.Click(invite.Quit);
        }

        [Fact]
        public void TaskConfigRequestDoesNotCaptureLaterPaymentConfigReplies()
        {
            InviteUIView invite = OpenInvite();
            // Emptying the cached config forces the recruit screen to request it again, and the
            // reply refills it with the four rows.
            Singleton<IdiomModel>.Instance.TaskFriendConfig.Clear();
            GameSession.Click(invite.ZhaoMuHaoYou);
            GameSession.Run(0.5f);
            Assert.True(GameSession.IsOpen(UIDefine.Name.InviteZhaoMuHaoYou));
            Assert.Equal(4, Singleton<PromoteModel>.Instance.GetTaskFriendConfig().Count);
            GameSession.Click(GameSession.View<InviteZhaoMuHaoYouUIView>().Quit);

            // The login chain asks for the payment config again: it stays payment config.
            Singleton<IdiomModel>.Instance.paymentConfigRelation.Clear();
            // Re-sends the payment-config request after clearing its list. Both lists end with
            // four entries, so neither reply was stored in the other's list, and the recruit
            // screen did not reopen.
            MessageManager.Instance.SendPaymentCondition();
            GameSession.Run(1f);
            Assert.False(GameSession.IsOpen(UIDefine.Name.InviteZhaoMuHaoYou));
            Assert.Equal(4, Singleton<PromoteModel>.Instance.GetTaskFriendConfig().Count);
            Assert.Equal(4, Singleton<IdiomModel>.Instance.paymentConfigRelation.Count);
            // The login chain ends on the home screen, over the invite screen.
            Assert.False(invite.gameObject.activeSelf);
            // The invite view is still open beneath the home screen, so it is closed by name
            // instead of through its Quit button.
            GameSession.Close(UIDefine.Name.Invite);
        }

        /// <summary>
        /// Converts the sprite's texture to one grey byte per pixel by averaging red, green and
        /// blue, then decodes it with ZXing in TryHarder mode. Returns null when no code is found.
        /// </summary>
        private static string ReadQRCode(Sprite sprite)
        {
            Color32[] pixels = sprite.texture.GetPixels32();
            var luminance = pixels.Select(p => (byte)((p.r + p.g + p.b) / 3)).ToArray();
            var source = new RGBLuminanceSource(luminance, sprite.texture.width, sprite.texture.height, RGBLuminanceSource.BitmapFormat.Gray8);
            Result result = new BarcodeReaderGeneric { Options = new DecodingOptions { TryHarder = true } }.Decode(source);
            return result?.Text;
        }

        [Fact]
        public void SharePosterCarriesTheShareUrlQRCodeAndHandsThePngToWeChat()
        {
            InviteUIView invite = OpenInvite();
            GameSession.Click(invite.YaoQing);
            GameSession.Run(1f);
            ShareUIView share = GameSession.View<ShareUIView>();
            string url = Singleton<PromoteModel>.Instance.ShareUrl;
            // The share URL must carry the app id and the player's relationCode as userid,
            // followed by more parameters.
            Assert.Contains("appid=cn.word.idiom&userid=" + Singleton<IdiomModel>.Instance.playerInfo.stringData.relationCode + "&", url);
            Image qr = Child(UIDefine.Name.Share, "Shares/ShareElementView (0)/QRCodeImage").GetComponent<Image>();
            // The first poster's QR code image must decode back to exactly the share URL.
            Assert.Equal(url, ReadQRCode(qr.sprite));
            Assert.NotNull(share.ShareTexture);
            // The captured poster as a base64 PNG; both share buttons must hand over this same
            // string.
            string png = Convert.ToBase64String(share.ShareTexture.EncodeToPNG());

            GameSession.Click(share.btnWechat);
            // btnWechat passes share type "0" and btnWcFriend passes "1".
            Assert.Equal("0", SDKInteractionManager.LastShareType);
            Assert.Equal(png, SDKInteractionManager.LastShareImage);
            // Bytes 1–3 of a PNG file are the ASCII letters PNG, following the 0x89 first byte of
            // the signature.
            Assert.Equal("PNG", Encoding.ASCII.GetString(Convert.FromBase64String(png), 1, 3));
            GameSession.Click(share.btnWcFriend);
            Assert.Equal("1", SDKInteractionManager.LastShareType);
            Assert.Equal(png, SDKInteractionManager.LastShareImage);

            GameSession.Click(share.Quit);
            GameSession.Run(0.5f);
            Assert.False(GameSession.IsOpen(UIDefine.Name.Share));
            GameSession.Click(invite.Quit);
        }

        [Fact]
        public void TappingTheOtherPictureSelectsItAndCapturesItAgain()
        {
            GameSession.LoggedIn();
            // Opens Share through the UI signal and runs only 0.1 s, short of the 1 s run that
            // later produces the capture, so the first tap finds no texture.
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.Share });
            Engine.RunSeconds(0.1f);
            ShareUIView share = GameSession.View<ShareUIView>();
            // A tap before the first capture shares nothing.
            Assert.Null(share.ShareTexture);
            SDKInteractionManager.LastShareImage = null;
            int seen = Debug.History.Count;
            // Engine.Click reports that the click reached the button. The click must log no
            // exception and must set no share image.
            Assert.True(Engine.Click(share.btnWechat.gameObject));
            Assert.Null(SDKInteractionManager.LastShareImage);
            Assert.DoesNotContain(Debug.History.Skip(seen), l => l.StartsWith("Exception"));
            GameSession.Run(1f);
            Texture2D first = share.ShareTexture;
            Assert.NotNull(first);
            GameObject second = Child(UIDefine.Name.Share, "Shares/ShareElementView (1)");
            // Selecting the second picture sets SelectIndex to 1, moves the Select marker from
            // element 0 to element 1, and produces a new texture object.
            GameSession.Click(second.GetComponent<EventTriggerListener>());
            Assert.Equal(1, share.SelectIndex);
            Assert.True(second.transform.Find("Select").gameObject.activeSelf);
            Assert.False(Child(UIDefine.Name.Share, "Shares/ShareElementView (0)/Select").activeSelf);
            Texture2D again = share.ShareTexture;
            Assert.NotSame(first, again);
            // Tapping the selected picture keeps the capture.
            GameSession.Click(second.GetComponent<EventTriggerListener>());
            Assert.Same(again, share.ShareTexture);
            GameSession.Close(UIDefine.Name.Share);
        }

        private const string TierRow = "Panel/CashOut/ScrollView/InviteCashOutElementView ({0})";

        [Fact]
        public void ReferralCashOutChecksMoneyAndTierThenCashesOutAndListsTheRecord()
        {
            GameSession.LoggedIn();
            // Enough referral money on the server: the 2-friend recruit reward (200 fen), if not claimed yet.
            Singleton<PromoteMessage>.Instance.SendTaskReward(202);
            // Runs 2.5 s so the reward reply is handled before the invite screen reads the
            // balance.
            GameSession.Run(2.5f);
            InviteUIView invite = OpenInvite();
            GameSession.Click(invite.CashOut);
            InviteCashOutUIView cashOut = GameSession.View<InviteCashOutUIView>();
            float before = Info.relationLegalMoney;
            Assert.True(before >= 100, "money " + before);
            // The balance is shown with two decimals; for example, 300 becomes 3.00元.
            Assert.Equal((before / 100f).ToString("f2") + "元", cashOut.Money.text);

            // 20 yuan is more than the balance.
            GameSession.Click(Child(UIDefine.Name.InviteCashOut, string.Format(TierRow, 3)).GetComponent<EventTriggerListener>());
            GameSession.Click(cashOut.CashOutBtn);
            Assert.True(GameSession.ShowsText("余额不足，暂时无法提现"), GameSession.Screen());
            GameSession.Run(2.5f);

            // Tier 0 costs 100, which is within the checked balance, so this cash-out goes
            // through.
            GameSession.Click(Child(UIDefine.Name.InviteCashOut, string.Format(TierRow, 0)).GetComponent<EventTriggerListener>());
            GameSession.Click(cashOut.CashOutBtn);
            GameSession.Run(0.5f);
            // The reply marks the cash-out as by relation, records tier id 101 in
            // relationPaymentList, takes 100 off the balance and its two-decimal text, and shows
            // YiTiXian on the tier row.
            Assert.True(MessageManager.Instance.IsCashOutByRelation);
            Assert.Contains(101, Info.intListData.relationPaymentList);
            Assert.Equal(before - 100, Info.relationLegalMoney);
            Assert.Equal(((before - 100) / 100f).ToString("f2") + "元", cashOut.Money.text);
            Assert.True(Child(UIDefine.Name.InviteCashOut, string.Format(TierRow, 0) + "/YiTiXian").activeSelf);
            GameSession.Run(2.5f);

            // A second attempt on the same day is refused, and the balance stays at before − 100.
            GameSession.Click(cashOut.CashOutBtn);
            Assert.True(GameSession.ShowsText("今天已经提现过了，明天再来吧"), GameSession.Screen());
            Assert.Equal(before - 100, Info.relationLegalMoney);

            GameSession.Click(cashOut.CashOutRecord);
            GameSession.Run(0.5f);
            Assert.True(GameSession.IsOpen(UIDefine.Name.InviteRedPacketRecord));
            // The record screen lists the referral cash-out as +1.00元.
            Assert.True(GameSession.ShowsText("关联红包提现"));
            Assert.True(GameSession.ShowsText("+1.00元"), GameSession.Screen());
            GameSession.Click(GameSession.View<InviteRedPacketRecordUIView>().Quit);
            GameSession.Click(cashOut.Quit);
            GameSession.Click(invite.Quit);
        }

        [Fact]
        public void RefusedOrFailedReferralCashOutRepliesChangeNothing()
        {
            InviteUIView invite = OpenInvite();
            float money = Info.relationLegalMoney;
            int paid = Info.intListData.relationPaymentList.Count;
            // Set so that the WeChatCash replies below are handled as referral cash-outs.
            MessageManager.Instance.IsCashOutByRelation = true;
            // When permit is false, the review message shows even though success is true.
            Reply(MessageType.WeChatCash, "{\"permit\":false,\"success\":true,\"platformMoney\":100}");
            Assert.True(GameSession.ShowsText("正在审核中"), GameSession.Screen());
            GameSession.Run(2.5f);
            // When permit is true and success is false, the failure message shows. Neither reply
            // changes the balance or the length of the paid list.
            Reply(MessageType.WeChatCash, "{\"permit\":true,\"success\":false,\"platformMoney\":100}");
            Assert.True(GameSession.ShowsText("提现失败"), GameSession.Screen());
            Assert.Equal(money, Info.relationLegalMoney);
            Assert.Equal(paid, Info.intListData.relationPaymentList.Count);
            GameSession.Click(invite.Quit);
        }

        /// <summary>
        /// Dispatches the UTF-8 JSON as a message of the given type, then runs 0.1 s so handlers
        /// finish before the caller asserts.
        /// </summary>
        private static void Reply(string type, string json)
        {
            MessageManager.Instance.DispatchMessage(new Message { Type = type, Payload = Encoding.UTF8.GetBytes(json) });
            GameSession.Run(0.1f);
        }
    }
}
