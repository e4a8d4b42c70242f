/*
 * Plays the level screen end to end through GameSession: entering from home, placing right and
 * wrong candidates, winning, the hint, unblock and restart tools, buying tools, the success screen
 * and the debug level jump. OpenLevel, Candidate and Win are the shared steps. OpenLevel makes
 * sure there is stamina and returns the built screen, Candidate picks a visible, unused answer
 * tile that matches or differs from the selected blank, and Win repeats such picks until the
 * model's level changes. Tests read state from the level's IdiomData, the IdiomModel singleton and
 * the saved Role record. They restore debug mode, gold and tool counts and close screens in
 * finally blocks.
 */
using System.Collections.Generic;
using System.Linq;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using com.bribevex.nativecode;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LevelTests
    {
        private static IdiomModel Model
        {
            get { return Singleton<IdiomModel>.Instance; }
        }

        /// <summary>
        /// From home, with stamina, into the current level; returns the level screen once its grid is built.
        /// </summary>
        private static IdiomFillInTheBlankUIView OpenLevel()
        {
            GameSession.LoggedIn();
            // Stamina is topped up only when empty, so entering never lands on the stamina popup.
            // An end time of 0 marks it as full.
            if (Model.TiLi <= 0)
            {
                Model.TiLi = Model.MaxTiLiCount;
                Model.RecoverTiLiEndTime = 0;
            }
            GameSession.Click(GameSession.View<IdiomMainUIView>().GoToAnswer);
            // 1.5 s of session time lets the level data load and the grid build before the screen
            // is read.
            GameSession.Run(1.5f);
            var fill = GameSession.View<IdiomFillInTheBlankUIView>();
            // Fails with a dump of the visible screen if the level screen or its data is missing.
            Assert.True(fill != null && fill.Data != null, GameSession.Screen());
            return fill;
        }

        private static IdiomAnswerElementView Candidate(IdiomFillInTheBlankUIView fill, bool right)
        {
            string word = fill.SelectedIdiomWord.IdiomWord.Word;
            // Only active, unused tiles are candidates. right = true picks one whose character
            // equals the selected blank's, right = false one that differs. First throws when no
            // such tile exists.
            return fill.IdiomAnswerElementViews.First(a => a.gameObject.activeSelf && !a.IdiomWord.IsUsed && a.IdiomWord.Word.Equals(word) == right);
        }

        /// <summary>
        /// Places the right candidate into each selected blank until the level is won, then waits for
        /// the success screen (closing the red packet the win offers).
        /// </summary>
        private static IdiomFillInTheBlankSuccessUIView Win(IdiomFillInTheBlankUIView fill)
        {
            IdiomData data = fill.Data;
            int level = Model.Level;
            // The loop stops as soon as the level counter advances, which the winning placement
            // causes. The cap of 60 makes a stuck level fail instead of hanging.
            for (int i = 0; i < 60 && Model.Level == level; i++)
            {
                IdiomWord word = fill.SelectedIdiomWord.IdiomWord;
                // If the selection rests on a finished or already filled cell, the first answer
                // cell that is still open and not covered by an active barrier is selected
                // instead. -1 means none is left and fails the test.
                if (word.IsSignWord || word.IsDone)
                {
                    int blank = data.Answers.FirstOrDefault(a => !data.IdiomWords[a].IsDone && !data.IdiomWords[a].IsSignWord
                        && (!data.IsBarrier(a) || data.IdiomWords[a].IsIgnoreBarrier), -1);
                    Assert.True(blank >= 0, GameSession.Screen());
                    GameSession.Click(fill.IdiomWordElementViews[blank].Click);
                }
                GameSession.Click(Candidate(fill, true).Click);
            }
            // Waits up to 40 half-second steps for the success screen. Each time the red packet
            // prompt's close button shows, it is clicked, because the prompt stands between the
            // win and the settlement.
            for (int i = 0; i < 40 && !GameSession.IsOpen(UIDefine.Name.IdiomFillInTheBlankSuccess); i++)
            {
                GameSession.Run(0.5f);
                GameObject close = GameSession.Find("RedPacketManager/RedEnvelope/waitOpen/waitOpenCloseButton");
                if (close != null && close.activeInHierarchy)
                {
                    GameSession.Click("RedPacketManager/RedEnvelope/waitOpen/waitOpenCloseButton");
                }
            }
            Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomFillInTheBlankSuccess), GameSession.Screen());
            // The extra 2.5 s lets the success screen finish showing before its view is returned.
            GameSession.Run(2.5f);
            return GameSession.View<IdiomFillInTheBlankSuccessUIView>();
        }

        private static string LevelText(int level)
        {
            // Level labels are compared with the LevelCount text entry formatted with the level
            // number.
            return ManagerMediator.TextDict.GetString(TextDictType.LevelCount, level);
        }

        [Fact]
        public void PlayALevelMarksAWrongIdiomWinsAndPlaysOn()
        {
            var fill = OpenLevel();
            int level = Model.Level, gold = Model.Gold;
            Assert.Equal(Model.DataLevel, fill.Data.Level);
            Assert.Equal(LevelText(level), fill.Level.text);
            // There must be one active cell per idiom word and one active answer tile per answer.
            Assert.Equal(fill.Data.IdiomWords.Count, fill.IdiomWordElementViews.Count(v => v.gameObject.activeSelf));
            Assert.Equal(fill.Data.Answers.Count, fill.IdiomAnswerElementViews.Count(v => v.gameObject.activeSelf));

            // The combo bar sits lower in its panel, which sits higher on the screen.
            Transform bar = fill.comboProgressFillTween.transform;
            bar.parent.localPosition = new Vector3(0, 300, 0);
            bar.localPosition = new Vector3(40, -12, 0);

            // Fill the other blanks of the selected blank's idiom rightly, then this one wrongly.
            int target = fill.SelectedIndex;
            // The first line of indexes through the target is used unless it is missing or crosses
            // a barrier that has not been removed; then the other line is taken.
            List<int> line = Model.GetIdiomIndexs(target, true);
            if (line == null || line.Any(i => fill.Data.IsBarrier(i) && !fill.Data.IdiomWords[i].IsIgnoreBarrier))
            {
                line = Model.GetIdiomIndexs(target, false);
            }
            // Only open, unfilled answer cells other than the target are filled, so the target
            // becomes the last open cell of its idiom.
            foreach (int i in line.Where(i => i != target && fill.Data.IsAnswer(i) && !fill.Data.IdiomWords[i].IsDone && !fill.Data.IdiomWords[i].IsSignWord))
            {
                GameSession.Click(fill.IdiomWordElementViews[i].Click);
                GameSession.Click(Candidate(fill, true).Click);
            }
            GameSession.Click(fill.IdiomWordElementViews[target].Click);
            GameSession.Click(Candidate(fill, false).Click);
            var wrong = fill.IdiomWordElementViews[target];
            // A wrong character turns the cell red, is not marked right, and keeps the selection
            // on the same cell so the right one can be placed there next.
            Assert.Equal(Color.red, wrong.Word.color);
            Assert.False(wrong.IdiomWord.IsRight);
            Assert.Equal(target, fill.SelectedIndex);
            // The right character in its place completes the idiom.
            GameSession.Click(Candidate(fill, true).Click);
            // Placing the right character over the wrong one marks the cell done.
            Assert.True(wrong.IdiomWord.IsDone);
            // The combo step restarts the bar at x = 0 in its own place.
            Assert.Equal(new Vector3(0, -12, 0), bar.localPosition);
            // This level's data is kept before winning because the reward below is counted from
            // its idioms.
            IdiomData data = fill.Data;
            var success = Win(fill);

            Assert.Equal(level + 1, Model.Level);
            Assert.Equal(level + 1, ManagerMediator.GameRecord.Role.Level);
            Assert.True(Model.LastLevelIsPass);
            Assert.True(success.IsMain);
            Assert.Equal(LevelText(level), success.Level.text);
            // A win pays 4 gold per idiom: a level with 5 idioms adds 20, and the saved record
            // must hold the same total.
            Assert.Equal(gold + 4 * data.Idioms.Count, Model.Gold);
            Assert.Equal(Model.Gold, ManagerMediator.GameRecord.Role.Gold);

            // NextLevel spends a stamina and the level screen plays the next level.
            int tiLi = Model.TiLi;
            GameSession.Click(success.NextLevel);
            GameSession.Run(2f);
            Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomFillInTheBlankSuccess));
            Assert.Equal(tiLi - 1, Model.TiLi);
            Assert.Equal(LevelText(level + 1), fill.Level.text);
            Assert.Equal(Model.DataLevel, fill.Data.Level);
            GameSession.Click(fill.Quit);
            Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomFillInTheBlank));
        }

        [Fact]
        public void ToolsHintUnblockAndRestart()
        {
            // Debug mode shows the level jump used below; it is switched off again in finally.
            NativeCodeGlobalInterface.DebugMode = true;
            try
            {
                // A level with barriers (every third from 4), reached by the debug jump.
                var fill = OpenLevel();
                int level = Model.Level;
                fill.LevelInputField.text = "4";
                GameSession.Click(fill.GotoLevel);
                GameSession.Run(1f);
                Assert.Equal(4, fill.Data.Level);

                // At least one hint is ensured so the click spends one instead of opening the buy
                // screen.
                Model.HintCount = Mathf.Max(1, Model.HintCount);
                int hints = Model.HintCount;
                var cell = fill.SelectedIdiomWord;
                GameSession.Click(fill.Hint);
                // A hint marks the cell, writes its right character into the cell, and lowers the
                // count in the model, the saved record and the label together.
                Assert.True(cell.IdiomWord.IsHint);
                Assert.Equal(cell.IdiomWord.Word, cell.Word.text);
                Assert.Equal(hints - 1, Model.HintCount);
                Assert.Equal(hints - 1, ManagerMediator.GameRecord.Role.HintCount);
                Assert.Equal((hints - 1).ToString(), fill.HintCount.text);

                // No barrier under the selection: nothing to unblock.
                Model.DeblockingCount = Mathf.Max(1, Model.DeblockingCount);
                int unblocks = Model.DeblockingCount;
                GameSession.Click(fill.Deblocking);
                Assert.True(GameSession.ShowsText(ManagerMediator.TextDict.GetString(TextDictType.DontDeblockingCell)));
                Assert.Equal(unblocks, Model.DeblockingCount);
                // On a barrier a hint is refused and the unblock removes it.
                int barrier = fill.Data.Barriers.First(i => !fill.Data.IdiomWords[i].IsIgnoreBarrier);
                GameSession.Click(fill.IdiomWordElementViews[barrier].Click);
                Assert.Equal(barrier, fill.SelectedIndex);
                GameSession.Click(fill.Hint);
                Assert.True(GameSession.ShowsText(ManagerMediator.TextDict.GetString(TextDictType.IdiomDontUseHint)));
                Assert.Equal(hints - 1, Model.HintCount);
                GameSession.Click(fill.Deblocking);
                Assert.True(fill.Data.IdiomWords[barrier].IsIgnoreBarrier);
                // Once the barrier is ignored, its image is disabled, and the count drops in both
                // the model and the save.
                Assert.False(fill.IdiomWordElementViews[barrier].Barrier.enabled);
                Assert.Equal(unblocks - 1, Model.DeblockingCount);
                Assert.Equal(unblocks - 1, ManagerMediator.GameRecord.Role.DeblockingCount);

                // With none left, the buy screen opens for that tool.
                int savedHints = Model.HintCount;
                // The count is set to 0 and then restored from savedHints, so the buy screen path
                // leaves the hint count unchanged.
                Model.HintCount = 0;
                GameSession.Click(fill.Hint);
                Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomBuy));
                // The buy screen is opened with 1 as its first parameter when the hint runs out.
                Assert.Equal(1, GameSession.View<IdiomBuyUIView>().ShowParams[0]);
                GameSession.Click(GameSession.View<IdiomBuyUIView>().Cancel);
                Model.HintCount = savedHints;

                // Restart asks first, then rebuilds the grid.
                GameSession.Click(fill.Reset);
                Assert.True(GameSession.IsOpen(UIDefine.Name.MessageBox3));
                // The message box's Confirm button is reached by its path under the view.
                GameSession.Click(GameSession.ViewPath(UIDefine.Name.MessageBox3) + "/Confirm");
                GameSession.Run(0.5f);
                Assert.False(GameSession.IsOpen(UIDefine.Name.MessageBox3));
                // After a restart no answer cell holds a placed character, and the removed barrier
                // is shown again.
                Assert.All(fill.Data.Answers, i => Assert.False(fill.Data.IdiomWords[i].IsSignWord));
                Assert.True(fill.IdiomWordElementViews[barrier].Barrier.enabled);

                // Jumps back to the starting level so later tests continue from it.
                fill.LevelInputField.text = level.ToString();
                GameSession.Click(fill.GotoLevel);
                GameSession.Run(1f);
                Assert.Equal(level, Model.Level);
            }
            finally
            {
                NativeCodeGlobalInterface.DebugMode = false;
                GameSession.Close(UIDefine.Name.IdiomFillInTheBlank);
            }
        }

        [Fact]
        public void BuyAToolWithGoldOrByVideo()
        {
            var fill = OpenLevel();
            int gold = Model.Gold, hints = Model.HintCount;
            try
            {
                Model.HintCount = 0;
                GameSession.Click(fill.Hint);
                var buy = GameSession.View<IdiomBuyUIView>();
                Assert.NotNull(buy);
                // With 29 gold the purchase is refused with the GoldNoEnough text, and gold, the
                // hint count and the buy screen are left as they were.
                Model.Gold = 29;
                GameSession.Click(buy.Buy);
                Assert.True(GameSession.ShowsText(ManagerMediator.TextDict.GetString(TextDictType.GoldNoEnough)));
                Assert.Equal(29, Model.Gold);
                Assert.Equal(0, Model.HintCount);
                Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomBuy));

                // With 100 gold the purchase goes through and leaves 70, a price of 30. The buy
                // screen closes, the reward screen opens and both counts are saved.
                Model.Gold = 100;
                GameSession.Click(buy.Buy);
                Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomBuy));
                Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomGetSomethingSuccess));
                Assert.Equal(70, Model.Gold);
                Assert.Equal(1, Model.HintCount);
                Assert.Equal(1, ManagerMediator.GameRecord.Role.HintCount);
                Assert.Equal(70, ManagerMediator.GameRecord.Role.Gold);
                GameSession.Click(GameSession.View<IdiomGetSomethingSuccessUIView>().Ok);
                Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomGetSomethingSuccess));

                // The video (TopOn stand-in) gives it free.
                Model.HintCount = 0;
                GameSession.Click(fill.Hint);
                // The free path through the video gives the hint without touching gold.
                GameSession.Click(GameSession.View<IdiomBuyUIView>().FreeGet);
                GameSession.Run(1f);
                Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomGetSomethingSuccess));
                Assert.Equal(1, Model.HintCount);
                Assert.Equal(70, Model.Gold);
                GameSession.Click(GameSession.View<IdiomGetSomethingSuccessUIView>().Ok);
            }
            finally
            {
                Model.Gold = gold;
                Model.HintCount = hints;
                // SaveData writes the restored gold and hint count back to the record.
                Model.SaveData();
                GameSession.Close(UIDefine.Name.IdiomBuy);
                GameSession.Close(UIDefine.Name.IdiomGetSomethingSuccess);
                GameSession.Close(UIDefine.Name.IdiomFillInTheBlank);
            }
        }

        [Fact]
        public void SuccessScreenExplainsAnIdiomAndHomeReturns()
        {
            var fill = OpenLevel();
            IdiomData data = fill.Data;
            var success = Win(fill);
            // Takes the first active idiom element on the success screen.
            var idiom = success.GetComponentsInChildren<IdiomElementView>(false).First();
            GameSession.Click(idiom.Click);
            var panel = success.IdiomExplainView;
            Assert.True(panel.RectTransform.gameObject.activeSelf);
            Assert.Equal(idiom.Idiom.text, panel.Idiom.text);
            // The explanation is looked up by the idiom's text. Its pinyin is shown one label per
            // syllable, so the labels are joined with spaces for the comparison.
            IdiomExplainData explain = data.IdiomExplainLevelData.GetIdiomExplainData(idiom.Idiom.text);
            Assert.Equal(explain.PinYin, string.Join(" ", panel.PinYins.Select(t => t.text)));
            Assert.Equal(explain.Explain, panel.ExplainContent.text);
            Assert.False(panel.NoExplainHint.gameObject.activeSelf);
            GameSession.Click(panel.Cancel);
            Assert.False(panel.RectTransform.gameObject.activeSelf);

            // A level without explanation data shows the hint instead.
            var saved = data.IdiomExplainLevelData;
            // The data is removed only for this click and put back at once, since the panel keeps
            // what the click built.
            data.IdiomExplainLevelData = null;
            GameSession.Click(idiom.Click);
            data.IdiomExplainLevelData = saved;
            Assert.True(panel.NoExplainHint.gameObject.activeSelf);
            Assert.Equal(ManagerMediator.TextDict.GetString(TextDictType.IdiomNoExplainHint), panel.NoExplainHint.text);
            Assert.False(panel.ExplainRectTransform.gameObject.activeSelf);
            // Without data the pinyin labels are cleared and the explanation area is hidden.
            Assert.All(panel.PinYins, t => Assert.Equal("", t.text));
            GameSession.Click(panel.Cancel);

            // The cash-out screen hides it; once closed, the settlement shows its level and idioms again.
            string level = success.Level.text;
            string[] idioms = success.GetComponentsInChildren<IdiomElementView>(false).Select(i => i.Idiom.text).ToArray();
            // The cash-out screen hides the success view while open. Closing it must bring back
            // the same level text and idioms in the same order.
            GameSession.Click(success.CashBtn);
            Assert.False(success.gameObject.activeSelf);
            GameSession.Click(GameSession.View<TiXianUIView>().CloseBtn);
            Assert.True(success.gameObject.activeSelf);
            Assert.Equal(level, success.Level.text);
            Assert.Equal(idioms, success.GetComponentsInChildren<IdiomElementView>(false).Select(i => i.Idiom.text).ToArray());

            // Home closes both the success screen and the level screen and leaves the home view
            // active.
            GameSession.Click(success.Home);
            Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomFillInTheBlankSuccess));
            Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomFillInTheBlank));
            Assert.True(GameSession.View<IdiomMainUIView>().gameObject.activeSelf);
        }

        [Fact]
        public void DebugLevelJumpRefusesBadEntriesAndLoadsTheLevel()
        {
            var fill = OpenLevel();
            // Without debug mode the jump button is hidden, so the screen is left and reopened
            // with debug mode on.
            Assert.False(fill.GotoLevel.gameObject.activeSelf);
            GameSession.Click(fill.Quit);
            int level = Model.Level;
            NativeCodeGlobalInterface.DebugMode = true;
            try
            {
                fill = OpenLevel();
                Assert.True(fill.GotoLevel.gameObject.activeSelf);
                fill.LevelInputField.text = "";
                GameSession.Click(fill.GotoLevel);
                // An empty entry and 0 are each refused with their own prompt, and the level stays
                // as it was.
                Assert.True(GameSession.ShowsText("请输入关卡等级！！！"));
                fill.LevelInputField.text = "0";
                GameSession.Click(fill.GotoLevel);
                Assert.True(GameSession.ShowsText("请输入有效关卡，> 0"));
                Assert.Equal(level, Model.Level);

                // The target differs from the current level: 7, or 8 when already at 7.
                int target = level == 7 ? 8 : 7;
                fill.LevelInputField.text = target.ToString();
                GameSession.Click(fill.GotoLevel);
                GameSession.Run(1f);
                // A jump sets the model, the saved record, the loaded data and the label to the
                // target level.
                Assert.Equal(target, Model.Level);
                Assert.Equal(target, ManagerMediator.GameRecord.Role.Level);
                Assert.Equal(target, fill.Data.Level);
                Assert.Equal(LevelText(target), fill.Level.text);

                fill.LevelInputField.text = level.ToString();
                GameSession.Click(fill.GotoLevel);
                GameSession.Run(1f);
                Assert.Equal(level, Model.Level);
            }
            finally
            {
                NativeCodeGlobalInterface.DebugMode = false;
                GameSession.Close(UIDefine.Name.IdiomFillInTheBlank);
            }
        }
    }
}
