/*
 * Drives the logged-in game through GameSession to check how the home screen reacts to growth
 * state: promoting the player and the home, the level ladders, seeking a friend, and the friend
 * gallery. WithGrowth writes the level, role, home, seek count and friend list into the shared
 * IdiomModel, and makes home redraw by opening and closing a full-screen view over it. It then
 * runs the test body and, in a finally block, closes the views a test may leave open, restores and
 * saves the old values, and redraws home again. Assertions read the views' fields and
 * ManagerMediator.GameRecord.Role, which follows the model after each action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Growth on the home screen: upgrades, the level ladder, seeking a friend and the friend gallery (J26–J29).
    /// </summary>
    public class GrowthTests
    {
        /// <summary>
        /// Every test reaches the same singleton, so each test must put back what it changes.
        /// WithGrowth does this for its five fields.
        /// </summary>
        private static IdiomModel Model
        {
            get { return Singleton<IdiomModel>.Instance; }
        }

        /// <summary>
        /// Back to the home screen from a full-screen view over it (the cash-out screen): home shows itself again.
        /// </summary>
        private static void BackHome(IdiomMainUIView main)
        {
            // The cash-out view covers home and hides it, as the first assertion shows. Closing it
            // brings home back, so home shows whatever the model holds now.
            GameSession.Click(main.CashBtn);
            Assert.False(main.gameObject.activeSelf);
            GameSession.Click(GameSession.View<TiXianUIView>().CloseBtn);
            Assert.True(main.gameObject.activeSelf);
        }

        /// <summary>
        /// Sets the growth state, runs the test on the home screen as it shows it, then puts the state back.
        /// </summary>
        private static void WithGrowth(int level, int roleLevel, int homeLevel, int xunXianTimes, List<int> godFriends, Action<IdiomMainUIView> test)
        {
            GameSession.LoggedIn();
            // GodFriends is copied into a new list because the live list is cleared and refilled
            // below. Without the copy, the saved entry would be the same list and would end up
            // empty.
            var saved = new object[] { Model.Level, Model.RoleLevel, Model.HomeLevel, Model.XunXianTimes, new List<int>(Model.GodFriends) };
            Model.Level = level;
            Model.RoleLevel = roleLevel;
            Model.HomeLevel = homeLevel;
            Model.XunXianTimes = xunXianTimes;
            Model.GodFriends.Clear();
            Model.GodFriends.AddRange(godFriends);
            try
            {
                var main = GameSession.View<IdiomMainUIView>();
                BackHome(main);
                // Gives the redrawn home screen 3.5 s of frames before the test reads it.
                GameSession.Run(3.5f);
                test(main);
            }
            finally
            {
                // Runs even when an assertion fails, so the next test starts on the home screen
                // with no growth views stacked over it.
                foreach (UIDefine.Name name in new[] { UIDefine.Name.IdiomGetSomethingSuccess, UIDefine.Name.IdiomXunXian, UIDefine.Name.IdiomRoleInfo, UIDefine.Name.IdiomRoleLevelUp, UIDefine.Name.IdiomXianYouInfo, UIDefine.Name.IdiomXianYouTuJian })
                {
                    GameSession.Close(name);
                }
                Model.Level = (int)saved[0];
                Model.RoleLevel = (int)saved[1];
                Model.HomeLevel = (int)saved[2];
                Model.XunXianTimes = (int)saved[3];
                Model.GodFriends.Clear();
                Model.GodFriends.AddRange((List<int>)saved[4]);
                // Writes the restored values back, so the saved record matches the model again
                // before the final redraw.
                Model.SaveData();
                BackHome(GameSession.View<IdiomMainUIView>());
                GameSession.Run(3.5f);
            }
        }

        [Fact]
        public void PromoteRaisesThePlayerAndTheHomeOnceTheirRowIsReached()
        {
            // Player level 2 and home level 1, with the puzzle level set just short of the home
            // row.
            WithGrowth(4, 2, 1, 0, new List<int>(), main =>
            {
                // Before level 5 the home row is not reached: the tip counts the levels left.
                Assert.False(main.Promote.gameObject.activeSelf);
                Assert.Equal("再过2关可提升仙境", main.NoEnoughTip.text);

                // Lowering the level and role moves the next row to the player. Clicking Promote
                // raises RoleLevel from 1 to 2, and the name then comes from
                // RoleLevelTemplates[2].
                Model.Level = 3;
                Model.RoleLevel = 1;
                BackHome(main);
                Assert.Equal("提升修为", main.PromoteText.text);
                GameSession.Click(main.Promote);
                GameSession.Run(3.5f);
                Assert.Equal(2, ManagerMediator.GameRecord.Role.RoleLevel);
                Assert.Equal(TableTemplateRole.RoleLevelTemplates[2].Name, main.PlayerName.text);
                Assert.True(main.Player.activeSelf);

                // Home level 3 moves to the second scene: the background changes behind the clouds.
                Model.Level = 17;
                // XunXianTimes of 1 lets this step promote the home from 2 to 3 instead of
                // stopping at the seek row set up further on.
                Model.RoleLevel = 3;
                Model.HomeLevel = 2;
                Model.XunXianTimes = 1;
                BackHome(main);
                Assert.Equal("Image_ChangJing1_Bg1", main.Bg1.sprite.name);
                GameSession.Click(main.Promote);
                GameSession.Run(3f);
                Assert.Equal(3, ManagerMediator.GameRecord.Role.HomeLevel);
                Assert.Equal("Image_ChangJing2_Bg1", main.Bg1.sprite.name);

                // The next row is a TANKE_CARD one: Promote opens the seek-a-friend screen.
                Model.XunXianTimes = 0;
                BackHome(main);
                Assert.Equal("寻仙", main.PromoteText.text);
                GameSession.Click(main.Promote);
                Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomXunXian));
            });
        }

        [Fact]
        public void LadderMarksDoneCurrentAndLockedRowsAndOpensTheirInfo()
        {
            // Rows are clones named "IdiomRoleLevelUpElementView (n)" with the highest level at n
            // = 0. Each row's state has its own colour tag.
            WithGrowth(3, 2, 1, 0, new List<int>(), main =>
            {
                GameSession.Click(main.ClickPlayer);
                string rows = GameSession.ViewPath(UIDefine.Name.IdiomRoleLevelUp) + "/Panel/ScrollView/IdiomRoleLevelUpElementView ";
                Assert.Equal("修为", GameSession.View<IdiomRoleLevelUpUIView>().Title.text);
                // Highest level first: 大乘 is locked, 炼气 (level 2) current, 凡人 done.
                Assert.Equal("<color=#898989>大乘</color>", GameSession.Find(rows + "(0)/Bg/Name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("<color=#D6A615>炼气</color>", GameSession.Find(rows + "(6)/Bg/Name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("<color=#7AB6EF>凡人</color>", GameSession.Find(rows + "(7)/Bg/Name").GetComponent<UnityEngine.UI.Text>().text);

                // Row n holds level 8 − n. Row 0 opens template 8, which is locked and shows
                // NoRole. Row 6 is level 2, the current one, and shows HaveRole.
                GameSession.Click(rows + "(0)/Bg");
                var info = GameSession.View<IdiomRoleInfoUIView>();
                Assert.Equal("大乘", info.Name.text);
                Assert.Equal(TableTemplateRole.RoleLevelTemplates[8].Desc, info.Info.text);
                Assert.True(info.NoRole.gameObject.activeSelf);
                GameSession.Close(UIDefine.Name.IdiomRoleInfo);
                GameSession.Click(rows + "(6)/Bg");
                Assert.True(GameSession.View<IdiomRoleInfoUIView>().HaveRole.activeSelf);
                GameSession.Close(UIDefine.Name.IdiomRoleInfo);
                GameSession.Close(UIDefine.Name.IdiomRoleLevelUp);

                // The build button reuses the same ladder view for home levels. Home level 1 sits
                // in row 7 as current, and its info shows the Home object.
                GameSession.Click(main.ClickBuild);
                var ladder = GameSession.View<IdiomRoleLevelUpUIView>();
                Assert.Equal("仙境", ladder.Title.text);
                Assert.Equal("<color=#D6A615>茅草屋</color>", GameSession.Find(rows + "(7)/Bg/Name").GetComponent<UnityEngine.UI.Text>().text);
                GameSession.Click(rows + "(7)/Bg");
                Assert.True(GameSession.View<IdiomRoleInfoUIView>().Home.activeSelf);
            });
        }

        [Fact]
        public void SeekingAFriendAddsItToTheSavedFriends()
        {
            // With this state Promote opens the seek screen. One seek adds exactly one friend and
            // sets the seek count to 1.
            WithGrowth(9, 2, 2, 0, new List<int>(), main =>
            {
                GameSession.Click(main.Promote);
                GameSession.Click(GameSession.View<IdiomXunXianUIView>().XunXian);
                Assert.Equal(1, ManagerMediator.GameRecord.Role.XunXianTimes);
                int friend = Assert.Single(ManagerMediator.GameRecord.Role.GodFriends);
                var row = ManagerMediator.DataManager.GetTableData<TableTemplateGodFriends>(friend);
                var result = GameSession.View<IdiomGetSomethingSuccessUIView>();
                Assert.Equal("结交仙友：" + row.RenWuName, result.Title.text);
                Assert.True(result.XianYou.activeSelf);
                GameSession.Click(result.Ok);
                Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomGetSomethingSuccess));
                Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomXunXian));
                // Home shows itself again: the next row (the player at level 12) and the new friend on the strip.
                Assert.False(main.Promote.gameObject.activeSelf);
                Assert.Equal("再过4关可提升修为", main.NoEnoughTip.text);
                Transform strip = main.ScrollView.Transform;
                // Exactly one active friend element appears on the home strip, matching the single
                // friend just added.
                Assert.Single(Enumerable.Range(0, strip.childCount), i => strip.GetChild(i).gameObject.activeSelf && strip.GetChild(i).name.StartsWith("IdiomXianYouElementView"));
            });
        }

        [Fact]
        public void XunXianDrawsAFriendThreeTimesThenByWeightAndNoFriendOnceAllAreOwned()
        {
            // The first three draws return the friend row whatever the random roll gives. Every
            // call adds one to XunXianTimes, so 3 calls plus 50 calls make 53.
            WithGrowth(1, 1, 1, 0, new List<int>(), main =>
            {
                int friendRow = 0;
                // Looks for the draw-table row whose ItemId is 6; if several match, the last one
                // wins.
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateChouXianYou>(r => { if (r.ItemId == 6) friendRow = r.TemplateId; });
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(friendRow, Model.GetChouXianYouTemplateId());
                }
                Assert.Equal(3, Model.XunXianTimes);
                // Once every friend is owned the friend row is left out of the roll, and no friend id is drawn.
                Model.GodFriends.AddRange(Model.CanChouXianYouTemplateIds());
                for (int i = 0; i < 50; i++)
                {
                    Assert.NotEqual(friendRow, Model.GetChouXianYouTemplateId());
                }
                Assert.Equal(53, Model.XunXianTimes);
                Assert.Equal(-1, Model.GetGodFriendId());
                // A friend already owned is not added twice.
                int count = Model.GodFriends.Count;
                // Item 6 is the friend item. Adding an owned friend id leaves the list length
                // unchanged.
                Model.AddItem(6, 1, Model.GodFriends[0]);
                Assert.Equal(count, Model.GodFriends.Count);
            });
        }

        [Fact]
        public void HomeFriendsOpenTheGalleryWhoseCellsShowOwnedOrSilhouette()
        {
            // Owns friend templates 1 to 10.
            WithGrowth(1, 1, 1, 0, Enumerable.Range(1, 10).ToList(), main =>
            {
                string strip = GameSession.PathOf(main.ScrollView.Transform) + "/IdiomXianYouElementView ";
                // Speech bubbles: with ten friends on five rows one of them speaks within 8–10 s.
                bool spoke = false;
                // Polls for up to 40 × 0.5 s = 20 s until any bubble line shows text.
                for (int i = 0; i < 40 && !spoke; i++)
                {
                    GameSession.Run(0.5f);
                    spoke = GameSession.Screen().Split('\n').Any(l => l.Contains("/QiPao/QiPaoBg/Value: "));
                }
                Assert.True(spoke, GameSession.Screen());

                // Gallery cell n shows friend template n + 1. Cell 0 is template 1, which is
                // owned. Cell 11 is template 12, outside the owned 1 to 10, so it shows NoXianYou.
                GameSession.Click(strip + "(0)/Element1");
                Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomXianYouTuJian));
                string cells = GameSession.ViewPath(UIDefine.Name.IdiomXianYouTuJian) + "/Panel/ScrollView/IdiomXianYouTuJianElementView ";
                GameSession.Click(cells + "(0)/Content/Bg");
                var info = GameSession.View<IdiomXianYouInfoUIView>();
                Assert.Equal(ManagerMediator.DataManager.GetTableData<TableTemplateGodFriends>(1).RenWuName, info.Name.text);
                Assert.True(info.HaveXianYou.activeSelf);
                Assert.False(info.NoXianYou.gameObject.activeSelf);
                GameSession.Close(UIDefine.Name.IdiomXianYouInfo);
                GameSession.Click(cells + "(11)/Content/Bg");
                info = GameSession.View<IdiomXianYouInfoUIView>();
                Assert.Equal(ManagerMediator.DataManager.GetTableData<TableTemplateGodFriends>(12).RenWuName, info.Name.text);
                Assert.True(info.NoXianYou.gameObject.activeSelf);
            });
        }
    }
}
