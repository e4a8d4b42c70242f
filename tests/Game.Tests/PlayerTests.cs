/*
 * Checks the player-facing compliance flows on a logged-in session: the privacy agreement screen,
 * real-name verification and the anti-addiction limit for minors. Each test opens a screen through
 * GameSession and drives it by clicks or by filling input fields through Verify. It then asserts
 * on screen state, PlayerPrefs, the saved role record or the quit request flag. Several values are
 * saved before changes and put back in finally blocks, because all tests share the same session
 * singletons: the stored age under AgeKey, the first-popup flag of AntiAddictionManager, the
 * role's HaveAgreement, Application.IsQuitRequested and the server clock.
 */
using System;
using System.IO;
using System.Linq;
using com.bribevex.Common;
using com.bribevex.Context.Game.Player;
using com.bribevex.Context.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// PlayerPrefs key under which a successful verification stores the computed age. Tests
        /// read it with -1 as the default when it is not set.
        /// </summary>
        private const string AgeKey = "RealNameAge";

        [Fact]
        public void PrivacyAgreementLinksOpenTheirPagesAndSureStoresTheAgreement()
        {
            GameSession.LoggedIn();
            bool had = ManagerMediator.GameRecord.Role.HaveAgreement;
            // Cleared before opening so the screen starts from the not-yet-agreed state. The
            // original value is kept in had for the finally block.
            ManagerMediator.GameRecord.Role.HaveAgreement = false;
            try
            {
                GameSession.Open(UIDefine.Name.PrivateAgreement);
                PrivateAgreementUIView view = GameSession.View<PrivateAgreementUIView>();
                int seen = Debug.History.Count;
                GameSession.Click(view.Service);
                GameSession.Click(view.Private);
                // Keeps only the OpenURL log lines written after the two clicks, in order. The
                // first must therefore be the service page and the second the privacy page.
                string[] urls = Debug.History.Skip(seen).Where(l => l.StartsWith("OpenURL ")).ToArray();
                Assert.Equal(2, urls.Length);
                Assert.EndsWith("service.html", urls[0]);
                Assert.EndsWith("private.html", urls[1]);

                GameSession.Click(view.Sure);
                Assert.False(GameSession.IsOpen(UIDefine.Name.PrivateAgreement));
                Assert.True(ManagerMediator.GameRecord.Role.HaveAgreement);
                // Reads the record that Save writes under persistentDataPath/GameRecord. Spaces
                // are stripped so the check holds for compact or indented JSON.
                string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "GameRecord", "Role.json"));
                Assert.Contains("\"HaveAgreement\":true", saved.Replace(" ", ""));
            }
            finally
            {
                ManagerMediator.GameRecord.Role.HaveAgreement = had;
                // Save rewrites Role.json with the restored value, so the file does not keep the
                // agreement this test set.
                ManagerMediator.GameRecord.Save();
            }
        }

        [Fact]
        public void DecliningThePrivacyAgreementQuits()
        {
            GameSession.LoggedIn();
            GameSession.Open(UIDefine.Name.PrivateAgreement);
            try
            {
                GameSession.Click(GameSession.View<PrivateAgreementUIView>().Cancel);
                // Cancel only requests a quit. The flag is reset and the screen closed in finally.
                Assert.True(Application.IsQuitRequested);
            }
            finally
            {
                Application.IsQuitRequested = false;
                GameSession.Close(UIDefine.Name.PrivateAgreement);
            }
        }

        /// <summary>
        /// Fills both input fields and clicks Sure in one step. It returns the view so callers can
        /// inspect it, even though the screen may have closed.
        /// </summary>
        private static RealNameAuthenticationUIView Verify(string name, string id)
        {
            RealNameAuthenticationUIView view = GameSession.View<RealNameAuthenticationUIView>();
            view.NameInputField.text = name;
            view.IDNumberInputField.text = id;
            GameSession.Click(view.Sure);
            return view;
        }

        [Fact]
        public void RealNameWithAValidPairClosesAndStoresTheAge()
        {
            GameSession.LoggedIn();
            int age = PlayerPrefs.GetInt(AgeKey, -1);
            try
            {
                GameSession.Open(UIDefine.Name.RealNameAuthentication);
                Verify("张三", "11010519491231002X");
                Assert.False(GameSession.IsOpen(UIDefine.Name.RealNameAuthentication));
                DateTime today = Today();
                // The expected age is the years since 1949, minus one while the server date is
                // still before the year's last day; on that day the birthday has been reached. For
                // example, in year Y before that day the age is Y − 1950, and on it Y − 1949.
                Assert.Equal(today.Year - 1949 - (today < new DateTime(today.Year, 12, 31) ? 1 : 0), PlayerPrefs.GetInt(AgeKey, -1));
                // An adult age leaves anti-addiction off.
                Assert.False(Singleton<AntiAddictionManager>.Instance.IsAntiAddictionState);
            }
            finally
            {
                PlayerPrefs.SetInt(AgeKey, age);
            }
        }

        /// <summary>
        /// Converts server time in ms to the machine's local calendar date, so the date math here
        /// lines up with the local midnight that the game's texts show.
        /// </summary>
        private static DateTime Today()
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(ManagerMediator.SystemTimeManager.ServerTime).LocalDateTime.Date;
        }

        [Fact]
        public void RealNameRefusesAnEmptyNameAShortIdAndAWrongCheckDigit()
        {
            GameSession.LoggedIn();
            int age = PlayerPrefs.GetInt(AgeKey, -1);
            GameSession.Open(UIDefine.Name.RealNameAuthentication);
            try
            {
                // Three refusals in turn: an empty name, a 17-character ID, and an 18-character ID
                // that differs from the valid one only in its last character. Each shows its own
                // message.
                Verify("", "11010519491231002X");
                Assert.True(GameSession.ShowsText("请输入姓名！"), GameSession.Screen());
                Verify("张三", "11010519491231002");
                Assert.True(GameSession.ShowsText("请输入有效的身份证号！"), GameSession.Screen());
                Verify("张三", "110105194912310021");
                Assert.True(GameSession.ShowsText("实名认证失败，请核对姓名和身份证号！"), GameSession.Screen());
                // After all three the screen stays open and the stored age is unchanged, so no
                // refused attempt wrote an age.
                Assert.True(GameSession.IsOpen(UIDefine.Name.RealNameAuthentication));
                Assert.Equal(age, PlayerPrefs.GetInt(AgeKey, -1));
            }
            finally
            {
                GameSession.Close(UIDefine.Name.RealNameAuthentication);
            }
        }

        [Fact]
        public void CancellingTheFirstRealNamePromptQuitsAndClosesIt()
        {
            GameSession.LoggedIn();
            AntiAddictionManager manager = Singleton<AntiAddictionManager>.Instance;
            bool first = manager.IsFirstPopupRealnameAuthentication;
            // Forced to true so that Cancel takes the first-popup path. The original value is
            // restored in finally.
            manager.IsFirstPopupRealnameAuthentication = true;
            try
            {
                GameSession.Open(UIDefine.Name.RealNameAuthentication);
                GameSession.Click(GameSession.View<RealNameAuthenticationUIView>().Cancel);
                Assert.True(Application.IsQuitRequested);
                Assert.False(GameSession.IsOpen(UIDefine.Name.RealNameAuthentication));
                Assert.False(GameSession.IsOpen(UIDefine.Name.AntiAddiction));
                // Cancelling the first prompt requests a quit, opens no anti-addiction notice and
                // clears the first-popup flag.
                Assert.False(manager.IsFirstPopupRealnameAuthentication);
            }
            finally
            {
                Application.IsQuitRequested = false;
                manager.IsFirstPopupRealnameAuthentication = first;
            }
        }

        [Fact]
        public void MinorsPlayTimeEndsInANoticeUntilMidnightThatClosesItselfAndSureQuits()
        {
            GameSession.LoggedIn();
            AntiAddictionManager manager = Singleton<AntiAddictionManager>.Instance;
            int age = PlayerPrefs.GetInt(AgeKey, -1);
            bool first = manager.IsFirstPopupRealnameAuthentication;
            long serverTime = ManagerMediator.SystemTimeManager.ServerTime;
            // Both clocks are saved. The finally block later sets the server time to the saved
            // value plus the real time that passed, which undoes the shift below.
            float clock = Time.realtimeSinceStartup;
            // The 90 minutes of play end 5 s before midnight, so the ban lasts 5 s.
            DateTime midnight = Today().AddDays(1);
            // Starts (90 × 60 + 5) × 1000 = 5,405,000 ms before local midnight, so 90 minutes of
            // play end at 23:59:55.
            ManagerMediator.SystemTimeManager.ServerTime = new DateTimeOffset(midnight).ToUnixTimeMilliseconds() - (90 * 60 + 5) * 1000;
            try
            {
                GameSession.Open(UIDefine.Name.RealNameAuthentication);
                // This ID makes the player a minor, so verification closes the screen and the time
                // limit applies.
                Verify("李四", "110105201501010017");
                Assert.False(GameSession.IsOpen(UIDefine.Name.RealNameAuthentication));
                // A start later the same day (each login starts anti-addiction) counts only what is left.
                GameSession.Run(60f);
                manager.Start(false);
                // The total run so far is 60 + 5339.5 = 5399.5 s, half a second short of 90
                // minutes, so there is no notice yet. The next 0.5 s reaches 5400 s and opens it.
                GameSession.Run(90 * 60 - 60 - 0.5f);
                Assert.False(GameSession.IsOpen(UIDefine.Name.AntiAddiction));
                GameSession.Run(0.5f);
                Assert.True(GameSession.IsOpen(UIDefine.Name.AntiAddiction));
                // The notice names the end of the ban, which is midnight, in this format.
                string end = midnight.ToString("yyyy-MM-dd HH:mm:ss");
                Assert.Contains(end, GameSession.View<AntiAddictionUIView>().Tip.text);
                // A start during the ban shows the notice at once.
                GameSession.Close(UIDefine.Name.AntiAddiction);
                manager.Start(false);
                Assert.True(GameSession.IsOpen(UIDefine.Name.AntiAddiction));
                // At midnight it closes itself and the new day's 90 minutes begin.
                GameSession.Run(10f);
                Assert.False(GameSession.IsOpen(UIDefine.Name.AntiAddiction));
                Assert.InRange(PlayerPrefs.GetInt("AntiAddictionPlayed", -1), 1, 9);
                // The same restore as in finally, done here so that the rest of the test runs
                // against the real clock.
                ManagerMediator.SystemTimeManager.ServerTime = serverTime + (long)((Time.realtimeSinceStartup - clock) * 1000f);

                // Back on the real clock the ban lasts for hours: a cancelled real-name prompt shows
                // the notice again, whose Sure closes it and quits.
                manager.IsFirstPopupRealnameAuthentication = false;
                GameSession.Open(UIDefine.Name.RealNameAuthentication);
                GameSession.Click(GameSession.View<RealNameAuthenticationUIView>().Cancel);
                Assert.True(GameSession.IsOpen(UIDefine.Name.AntiAddiction));
                Assert.True(GameSession.ShowsText(end));
                // Cleared so that the quit checked below comes from Sure and not from the
                // cancelled prompt.
                Application.IsQuitRequested = false;
                GameSession.Click(GameSession.View<AntiAddictionUIView>().Sure);
                Assert.False(GameSession.IsOpen(UIDefine.Name.AntiAddiction));
                Assert.True(Application.IsQuitRequested);
            }
            finally
            {
                ManagerMediator.SystemTimeManager.ServerTime = serverTime + (long)((Time.realtimeSinceStartup - clock) * 1000f);
                Application.IsQuitRequested = false;
                PlayerPrefs.SetInt(AgeKey, age);
                // Restarted only after the clock and the age are put back, so the restart works
                // from the original values.
                manager.Start(true);
                manager.IsFirstPopupRealnameAuthentication = first;
                GameSession.Close(UIDefine.Name.AntiAddiction);
            }
        }
    }
}
