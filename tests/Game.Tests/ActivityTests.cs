/*
 * Drives the idiom activity hub and its TiaoZhan, XiuLian and DianGu screens through GameSession:
 * clicking buttons, advancing the simulated clock with Run, and asserting on view state and on the
 * saved GameRecord role. Every test runs inside InHub. InHub saves the model and activity,
 * snapshots Role.json and the debug flag, sets the player level and opens the hub. In its finally
 * block it closes every screen in Screens, restores the level, writes the snapshot back and
 * reloads the record, model and activity. What one test changes in the shared IdiomModel singleton
 * or on disk is therefore put back before the next test.
 */
using System;
using System.Linq;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using com.bribevex.nativecode;
using com.bribevex.SDK;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The activity hub and its challenge, cultivation and allusion screens (J30–J33).
    /// </summary>
    public class ActivityTests
    {
        /// <summary>
        /// InHub's cleanup closes these one by one, from the popups down to the hub, which is
        /// closed last; a screen missing from this list is not closed by that cleanup.
        /// </summary>
        private static readonly UIDefine.Name[] Screens =
        {
            UIDefine.Name.IdiomGetSomethingSuccess, UIDefine.Name.IdiomXiuLianCloseTiShi, UIDefine.Name.IdiomXiuLianExplain,
            UIDefine.Name.IdiomXiuLianEnd, UIDefine.Name.IdiomXiuLian, UIDefine.Name.IdiomFillInTheBlankSuccess,
            UIDefine.Name.IdiomTiaoZhanMain, UIDefine.Name.IdiomGetTiShi, UIDefine.Name.IdiomTiaoZhan,
            UIDefine.Name.IdiomDianGuInfo, UIDefine.Name.IdiomDianGu, UIDefine.Name.IdiomActivity,
        };

        /// <summary>
        /// The same singleton instance serves every test, which is why InHub reloads it from the
        /// restored record when it finishes.
        /// </summary>
        private static IdiomModel Model
        {
            get { return Singleton<IdiomModel>.Instance; }
        }

        private static IdiomActivity Activity
        {
            get { return Model.IdiomActivity; }
        }

        /// <summary>
        /// Opens the hub (its entry button is hidden) at that level, runs the test, closes every screen and
        /// puts the activity record back as it was.
        /// </summary>
        private static void InHub(int level, Action<IdiomActivityUIView> test)
        {
            // Saves the model, activity and game record before the file is read, so the snapshot
            // holds the current state and not an older file.
            GameSession.LoggedIn();
            Model.SaveData();
            Activity.SaveData();
            ManagerMediator.GameRecord.Save();
            // Snapshot of the persisted role record; the finally block writes this text back and
            // reloads everything from it.
            string file = System.IO.Path.Combine(Application.persistentDataPath, "GameRecord", "Role.json");
            string record = System.IO.File.ReadAllText(file);
            int savedLevel = Model.Level;
            // Kept so the finally block can restore it, because the challenge test sets DebugMode
            // to true.
            bool debug = NativeCodeGlobalInterface.DebugMode;
            // The level decides whether the hub is locked: the lock test shows level 17 locked and
            // level 18 unlocked.
            Model.Level = level;
            try
            {
                GameSession.Open(UIDefine.Name.IdiomActivity);
                test(GameSession.View<IdiomActivityUIView>());
            }
            finally
            {
                NativeCodeGlobalInterface.DebugMode = debug;
                foreach (UIDefine.Name name in Screens)
                {
                    GameSession.Close(name);
                }
                // Lets two simulated seconds pass after the screens are closed and before the
                // record is restored.
                GameSession.Run(2f);
                Model.Level = savedLevel;
                // Writing the file alone does not reset memory, so the record, model and activity
                // are each reloaded from it.
                System.IO.File.WriteAllText(file, record);
                ManagerMediator.GameRecord.Load();
                Model.LoadData();
                Activity.LoadData();
            }
        }

        [Fact]
        public void HubIsLockedUpToLevel17AndOpensItsScreens()
        {
            InHub(17, hub =>
            {
                // At level 17 WeiKaiQi is shown and TiaoZhan opens nothing, while XiuLian and
                // IdiomDianGu still open their screens.
                Assert.True(hub.WeiKaiQi.activeSelf);
                GameSession.Click(hub.TiaoZhan);
                Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomTiaoZhan));
                GameSession.Click(hub.XiuLian);
                Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomXiuLian));
                GameSession.Close(UIDefine.Name.IdiomXiuLian);
                GameSession.Click(hub.IdiomDianGu);
                Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomDianGu));
                GameSession.Close(UIDefine.Name.IdiomDianGu);
                GameSession.Close(UIDefine.Name.IdiomActivity);

                // After the level is raised, the hub is closed and reopened and hub is reassigned
                // to the new view, so the asserts below read the level-18 state.
                Model.Level = 18;
                GameSession.Open(UIDefine.Name.IdiomActivity);
                hub = GameSession.View<IdiomActivityUIView>();
                Assert.False(hub.WeiKaiQi.activeSelf);
                GameSession.Click(hub.TiaoZhan);
                Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomTiaoZhan));
            });
        }

        /// <summary>
        /// Fills the challenge grid: for each selected cell, the matching answer tile.
        /// </summary>
        private static void SolveChallenge()
        {
            // Each pass reads the word of the currently selected grid cell and clicks the first
            // unused answer tile with that word. The loop stops when no tile is unused, or after
            // 60 clicks, which bounds it if a click leaves a tile unused.
            var main = GameSession.View<IdiomTiaoZhanMainUIView>();
            for (int i = 0; i < 60 && main.IdiomAnswerElementViews.Any(a => !a.IdiomWord.IsUsed); i++)
            {
                string word = main.SelectedIdiomWord.IdiomWord.Word;
                GameSession.Click(main.IdiomAnswerElementViews.First(a => !a.IdiomWord.IsUsed && a.IdiomWord.Word == word).Click);
            }
            // Gives the finished grid one simulated second before the caller checks the saved
            // record and the success screen.
            GameSession.Run(1f);
        }

        [Fact]
        public void ChallengeWinSavesTheLevelAndTimeAndAFastFinishGivesABoxThenACharacter()
        {
            InHub(18, hub =>
            {
                // Level, attempts and time start at zero and are saved, so after one win the
                // expected values are 1, 1 and 0.
                Activity.TiaoZhanLevel = 0;
                Activity.TiaoZhanTimes = 0;
                Activity.TiaoZhanUseTime = 0;
                Activity.SaveData();
                GameSession.Click(hub.TiaoZhan);
                GameSession.Click(GameSession.View<IdiomTiaoZhanUIView>().StartTiaoZhan);
                // TiaoGuo on the IdiomGetTiShi popup leads on to the grid view, which is read
                // after one second.
                GameSession.Click(GameSession.View<IdiomGetTiShiUIView>().TiaoGuo);
                GameSession.Run(1f);
                var main = GameSession.View<IdiomTiaoZhanMainUIView>();
                Assert.True(main.HintVideo.activeSelf);
                // Every idiom of the level has an active word element.
                Assert.Equal(main.Data.IdiomWords.Count, main.IdiomWordElementViews.Count(w => w.gameObject.activeSelf));
                // With no hints, a video gives the hint: one tile placed, none owed afterwards.
                IdiomSDKManager.loadVideo();
                GameSession.Click(main.Hint);
                Assert.Equal(1, main.IdiomAnswerElementViews.Count(a => a.IdiomWord.IsHint));
                Assert.Equal(0, Activity.TiaoZhanTiShiTimes);
                // Total count of every character owned, taken before the win so the reward below
                // can be checked as owned + 1.
                int owned = Activity.IdiomDianGuDictionary.Values.Sum(d => d.WordNums.Sum());

                SolveChallenge();
                // The win is persisted: one attempt, level 1, and TiaoZhanUseTime back at 0. The
                // time shown on the success screen comes from TiaoZhanUseTimeXianShi instead.
                Assert.Equal(1, ManagerMediator.GameRecord.Role.TiaoZhanTimes);
                Assert.Equal(1, ManagerMediator.GameRecord.Role.TiaoZhanLevel);
                Assert.Equal(0, ManagerMediator.GameRecord.Role.TiaoZhanUseTime);
                var success = GameSession.View<IdiomFillInTheBlankSuccessUIView>();
                Assert.Equal("用时：" + SystemTimeManager.GetTimeHourMinuteSecondFormat(Activity.TiaoZhanUseTimeXianShi), success.TiaoZhanTime.text);
                Assert.True(success.Continue.gameObject.activeSelf);

                // Under a minute: the box opens first; its Ok brings the character for the allusions.
                GameSession.Run(2f);
                // IsHaveBox is set by the time two seconds have passed. After the first Ok the
                // reward view is fetched again, and this time it shows Word, with a title built
                // from WordText.
                Assert.True(Activity.IsHaveBox);
                GameSession.Click(GameSession.View<IdiomGetSomethingSuccessUIView>().Ok);
                var reward = GameSession.View<IdiomGetSomethingSuccessUIView>();
                Assert.True(reward.Word.activeSelf);
                Assert.Equal("获得" + reward.WordText.text, reward.Title.text);
                // The saved record holds exactly one more character than before the win.
                Assert.Equal(owned + 1, ManagerMediator.GameRecord.Role.IdiomDianGuDictionary.Values.Sum(d => d.WordNums.Sum()));
                GameSession.Click(reward.Ok);

                // Another attempt by video goes back through the hints to the next level's grid.
                NativeCodeGlobalInterface.DebugMode = true;
                // Continue reopens the IdiomGetTiShi popup; GetTiShi with DebugMode on leads,
                // after one second, to two hints and a grid with at least one idiom not done.
                GameSession.Click(success.Continue);
                GameSession.Click(GameSession.View<IdiomGetTiShiUIView>().GetTiShi);
                GameSession.Run(1f);
                Assert.Equal(2, Activity.TiaoZhanTiShiTimes);
                Assert.Equal("2", main.HintCount.text);
                Assert.NotNull(main.Data);
                Assert.False(main.Data.IdiomWords.All(w => w.IsDone));
            });
        }

        [Fact]
        public void ChallengeEntryOffersStartVideoContinueOrFinishAndResetsDaily()
        {
            InHub(18, hub =>
            {
                // Each row sets TiaoZhanTimes and TiaoZhanUseTime and names which of
                // StartTiaoZhan, ShowVideo, Continue and Finish is active. 0 attempts shows
                // StartTiaoZhan, 1 shows ShowVideo, 2 with 30 of time used shows Continue, and 3
                // shows Finish.
                foreach (var (times, used, start, video, cont, finish) in new[]
                {
                    (0, 0, true, false, false, false), (1, 0, false, true, false, false),
                    (2, 30, false, false, true, false), (3, 0, false, false, false, true),
                })
                {
                    Activity.TiaoZhanTimes = times;
                    Activity.TiaoZhanUseTime = used;
                    GameSession.Click(hub.TiaoZhan);
                    var entry = GameSession.View<IdiomTiaoZhanUIView>();
                    Assert.Equal(new[] { start, video, cont, finish }, new[] { entry.StartTiaoZhan, entry.ShowVideo, entry.Continue, entry.Finish }.Select(b => b.gameObject.activeSelf).ToArray());
                    // Closed each time so the next row's click opens the entry view afresh.
                    GameSession.Close(UIDefine.Name.IdiomTiaoZhan);
                }

                // A new day: the three attempts come back, and a level left half done counts as played.
                Activity.TiaoZhanLevel = 4;
                Activity.TiaoZhanUseTime = 30;
                Activity.TiaoZhanTiShiTimes = 2;
                // Two days back in milliseconds: 2 * 24 * 3600 = 172800, then * 1000L =
                // 172,800,000. The L makes that last product a long before it is subtracted from
                // ServerTime.
                Activity.PreTiaoZhanTime = ManagerMediator.SystemTimeManager.ServerTime - 2 * 24 * 3600 * 1000L;
                // The reset is seen after the save/load round trip: level 4 becomes 5, because the
                // half-done level counts, and use time, attempts and hints become 0.
                Activity.SaveData();
                Activity.LoadData();
                Assert.Equal(new long[] { 5, 0, 0, 0 }, new long[] { Activity.TiaoZhanLevel, Activity.TiaoZhanUseTime, Activity.TiaoZhanTimes, Activity.TiaoZhanTiShiTimes });
                // The reset also reaches the saved role, not just the activity in memory.
                Assert.Equal(0, ManagerMediator.GameRecord.Role.TiaoZhanTimes);
            });
        }

        [Fact]
        public void CultivationCountsAttemptsShowsProgressAndAWrongAnswerCanEndTheRound()
        {
            // Level 1 suffices: the lock test shows XiuLian opening even while the hub is locked.
            InHub(1, hub =>
            {
                // With XiuLianTimes at 0 the label shows three left, and starting a round counts
                // one attempt at once.
                Activity.XiuLianTimes = 0;
                Activity.XiuLianUseTime = 0;
                int level = Activity.XiuLianLevel;
                GameSession.Click(hub.XiuLian);
                var view = GameSession.View<IdiomXiuLianUIView>();
                Assert.Equal("今日剩余3次", view.XiuLianTimes.text);
                GameSession.Click(view.StartXiuLian);
                GameSession.Run(1f);
                Assert.Equal(1, Activity.XiuLianTimes);
                Assert.True(GameSession.ShowsText("第0/10题"));

                // IsRight(0) tells whether answer 0 is correct, so this clicks the right one;
                // after 2.5 s the progress label moves from 0 to 1 of 10.
                GameSession.Click(view.ClickAnswers[view.Data.IsRight(0) ? 0 : 1]);
                GameSession.Run(2.5f);
                Assert.True(GameSession.ShowsText("第1/10题"));

                // Captured before the wrong answer, then compared with the idiom the explanation
                // screen shows.
                string idiom = view.Data.Idiom;
                // The opposite choice, so this is the wrong answer.
                GameSession.Click(view.ClickAnswers[view.Data.IsRight(0) ? 1 : 0]);
                GameSession.Run(1f);
                Assert.Equal(idiom, GameSession.View<IdiomXiuLianExplainUIView>().Idiom.text);
                GameSession.Click(GameSession.View<IdiomXiuLianExplainUIView>().Ok);
                GameSession.Click(GameSession.View<IdiomXiuLianCloseTiShiUIView>().Close);
                // After the explanation's Ok and CloseTiShi's Close the round has ended, yet the
                // saved XiuLianLevel has still risen by one, and the screen is closed.
                Assert.Equal(level + 1, ManagerMediator.GameRecord.Role.XiuLianLevel);
                Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomXiuLian));
            });
        }

        [Fact]
        public void CultivationRewardsAFinishedRoundEndsOnTimeAndStopsAfterThreeAttempts()
        {
            InHub(1, hub =>
            {
                // One attempt already used, so this round leaves one, and the timed round below
                // uses the last.
                Activity.XiuLianTimes = 1;
                Activity.XiuLianUseTime = 0;
                Activity.TiaoZhanUseTime = 0;
                int level = Activity.XiuLianLevel;
                GameSession.Click(hub.XiuLian);
                var view = GameSession.View<IdiomXiuLianUIView>();
                GameSession.Click(view.StartXiuLian);
                GameSession.Run(1f);
                // Ten right answers, 2.5 s apart, finish the round; two more seconds bring the
                // reward and the level rise.
                for (int i = 0; i < 10; i++)
                {
                    GameSession.Click(view.ClickAnswers[view.Data.IsRight(0) ? 0 : 1]);
                    GameSession.Run(2.5f);
                }
                GameSession.Run(2f);
                Assert.Equal(level + 1, Activity.XiuLianLevel);
                GameSession.Click(GameSession.View<IdiomGetSomethingSuccessUIView>().Ok);
                Assert.Equal("今日剩余1次", view.XiuLianTimes.text);

                // The last attempt runs out after 150 s: the end screen shows no attempt left.
                GameSession.Click(view.StartXiuLian);
                // 151 s is one second past the 150 s limit, so the round ends on time with no
                // answers given.
                GameSession.Run(151f);
                Assert.Equal("今日剩余0次", GameSession.View<IdiomXiuLianEndUIView>().Times.text);
                // A timed-out round still raises XiuLianLevel, which reaches level + 2 after the
                // two rounds.
                Assert.Equal(level + 2, Activity.XiuLianLevel);
                GameSession.Click(GameSession.View<IdiomXiuLianEndUIView>().Ok);
                // With no attempts left the view shows NoTimes in place of HaveTimes, and
                // NoTimesOk closes it.
                Assert.True(view.NoTimes.activeSelf);
                Assert.False(view.HaveTimes.activeSelf);
                GameSession.Click(view.NoTimesOk);
                Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomXiuLian));
            });
        }

        [Fact]
        public void AllusionClaimGivesStaminaFirstThenATableRewardAndSpendsOneOfEachCharacter()
        {
            InHub(1, hub =>
            {
                // The first template's entry is removed and rebuilt: characters 0 to 3 once each,
                // then 3 again, giving counts 1, 1, 1 and 2.
                var template = TableTemplateDianGuWord.IdiomDianGuList[0];
                Activity.IdiomDianGuDictionary.Remove(template.TemplateId);
                for (int i = 0; i < 4; i++)
                {
                    Activity.SetIdiomDianGuDictionary(template, i);
                }
                Activity.SetIdiomDianGuDictionary(template, 3);
                // One stamina point, the rest still recovering.
                Model.TiLi = 1;
                // TiLi is 1, and the recovery end lies (MaxTiLiCount - 1) recovery periods ahead,
                // in milliseconds, so TiLi is below its maximum.
                Model.RecoverTiLiEndTime = ManagerMediator.SystemTimeManager.ServerTime + (Model.MaxTiLiCount - 1) * Model.EveryoneTiLiRecoverTime * 1000L;
                GameSession.Click(hub.IdiomDianGu);
                // The element is reached by its object path under the DianGu view.
                GameSession.Click(GameSession.ViewPath(UIDefine.Name.IdiomDianGu) + "/Panel/ScrollView/IdiomDianGuElementView (0)");
                var info = GameSession.View<IdiomDianGuInfoUIView>();
                Assert.Equal("典故：" + template.DianGu, info.DianGu.text);
                Assert.True(info.GetButton.gameObject.activeSelf);
                // Character 3 shows a count of 2, and First is shown because the first reward has
                // not been claimed yet.
                Assert.Equal("×2", info.Nums[3].text);
                Assert.True(info.First.activeSelf);

                // The first claim gives stamina: TiLi goes from 1 to 11, the popup shows 10, and
                // one of each character is spent, leaving 0, 0, 0, 1. The button then hides and
                // NotFirst shows.
                GameSession.Click(info.GetButton);
                Assert.Equal(11, Model.TiLi);
                Assert.Equal("×10", GameSession.View<IdiomGetSomethingSuccessUIView>().Value.text);
                GameSession.Click(GameSession.View<IdiomGetSomethingSuccessUIView>().Ok);
                var data = ManagerMediator.GameRecord.Role.IdiomDianGuDictionary[template.TemplateId];
                Assert.Equal(new[] { 0, 0, 0, 1 }, data.WordNums);
                Assert.False(data.IsFirstReward);
                Assert.False(info.GetButton.gameObject.activeSelf);
                Assert.True(info.NotFirst.activeSelf);

                // Four more characters: the next claim rolls the allusion table.
                for (int i = 0; i < 4; i++)
                {
                    // Four more characters bring the counts back to 1, 1, 1, 2, and the info view
                    // is reopened so it reads them.
                    Activity.SetIdiomDianGuDictionary(template, i);
                }
                GameSession.Close(UIDefine.Name.IdiomDianGuInfo);
                GameSession.Click(GameSession.ViewPath(UIDefine.Name.IdiomDianGu) + "/Panel/ScrollView/IdiomDianGuElementView (0)");
                info = GameSession.View<IdiomDianGuInfoUIView>();
                // The table reward can be gold, hints or deblocking, so the assert only needs one
                // of the three to rise.
                int gold = Model.Gold, hints = Model.HintCount, deblocking = Model.DeblockingCount;
                GameSession.Click(info.GetButton);
                Assert.True(Model.Gold > gold || Model.HintCount > hints || Model.DeblockingCount > deblocking);
                // The second claim also spends one of each, back to 0, 0, 0, 1.
                Assert.Equal(new[] { 0, 0, 0, 1 }, ManagerMediator.GameRecord.Role.IdiomDianGuDictionary[template.TemplateId].WordNums);
            });
        }
    }
}
