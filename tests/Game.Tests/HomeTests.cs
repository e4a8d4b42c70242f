/*
 * Drives the home screen through a logged-in GameSession and checks that its views match the
 * shared IdiomModel singleton. It covers stamina, gold, cash, payment progress, videos, the role
 * name, the settings toggles and the stamina popup. Each test starts with GameSession.LoggedIn,
 * then acts by clicking, by dispatching view signals or by writing the model, and reads back view
 * text or the saved GameRecord. The model, PlayerPrefs, environment variables and the save record
 * live for the whole process, so tests that change them put the old values back in finally blocks
 * or with a matching reverse call.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.Game.Promote;
using com.bribevex.Context.UI;
using com.bribevex.SDK.RedPacket;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class HomeTests
    {
        /// <summary>
        /// Every test reads and writes this one singleton, so the views bound to it see changes
        /// made through this property.
        /// </summary>
        private static IdiomModel Model
        {
            get { return Singleton<IdiomModel>.Instance; }
        }

        /// <summary>
        /// Sets stamina the way a save would hold it (TiLi with its recovery end time), then lets the
        /// home title show it.
        /// </summary>
        private static void SetStamina(int tiLi)
        {
            Model.TiLi = tiLi;
            // The end time is the server time in milliseconds at which stamina is full: missing
            // points times seconds per point times 1000. With a max of 20, tiLi 17 and 300 s per
            // point, it is ServerTime + 3 * 300 * 1000 = ServerTime + 900000. Full stamina stores
            // 0, the same value the video refill is expected to leave.
            Model.RecoverTiLiEndTime = tiLi >= Model.MaxTiLiCount ? 0
                : ManagerMediator.SystemTimeManager.ServerTime + (Model.MaxTiLiCount - tiLi) * Model.EveryoneTiLiRecoverTime * 1000L;
            // Without this dispatch the title keeps showing the old value, because setting the
            // model fields does not redraw it.
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainUIRefreshSignal.Dispatch();
        }

        [Fact]
        public void HomeShowsStaminaGoldMoneyProgressVideosAndRole()
        {
            GameSession.LoggedIn();
            var view = GameSession.View<IdiomMainUIView>();
            Assert.True(ContextEntranceUtils.CanShellDestory);
            Assert.Equal(Model.TiLi.ToString(), view.IdiomUITitleView.TiLiValue.text);
            Assert.Equal(Model.Gold.ToString(), view.IdiomUITitleView.GoldValue.text);
            // The expected cash string is built with the same Yuan text entry and playerMoney
            // value, so the test does not depend on the dictionary's format.
            Assert.Equal(ManagerMediator.TextDict.GetString(TextDictType.Yuan, RedPacketManager.Instance.playerMoney), view.RedPacketMoney.text);
            Assert.Equal(Model.playerInfo.intData.dailyVideoCount.ToString(), view.VideoNum.text);
            Assert.Equal(TableTemplateRole.RoleLevelTemplates[Model.RoleLevel].Name, view.PlayerName.text);
            // Gold added anywhere reaches the title.
            int gold = Model.Gold;
            // Gold added through AddItem must reach the title label without any explicit refresh
            // signal.
            Model.AddItem(1, 7);
            Assert.Equal((gold + 7).ToString(), view.IdiomUITitleView.GoldValue.text);
            // The negative add returns gold to its starting value so later tests see the same
            // amount.
            Model.AddItem(1, -7);
        }

        [Fact]
        public void CashProgressShowsHundredthsOfAPercent()
        {
            GameSession.LoggedIn();
            var view = GameSession.View<IdiomMainUIView>();
            // The real progress list is kept and put back in finally, and the signal is dispatched
            // again so the home bar shows real data afterwards.
            var saved = Model.paymentProgressData;
            try
            {
                // Progress is counted in hundredths of a percent: 2550 is shown as "25.5%" and
                // fills 2550 / 10000 = 0.255 of the bar, compared to 3 decimal places.
                Model.paymentProgressData = new List<BallPlayerInfo.PaymentProgressData> { new BallPlayerInfo.PaymentProgressData { progress = 2550 } };
                Singleton<IdiomSignalManager>.Instance.ViewSignalManager.RefreshMainProgressAndPercentSignal.Dispatch();
                Assert.Equal("25.5%", view.Percent.text);
                Assert.Equal(0.255f, view.Progress.fillAmount, 3);
                // An empty list must show "0%" rather than fail on a missing first entry.
                Model.paymentProgressData = new List<BallPlayerInfo.PaymentProgressData>();
                Singleton<IdiomSignalManager>.Instance.ViewSignalManager.RefreshMainProgressAndPercentSignal.Dispatch();
                Assert.Equal("0%", view.Percent.text);
            }
            finally
            {
                Model.paymentProgressData = saved;
                Singleton<IdiomSignalManager>.Instance.ViewSignalManager.RefreshMainProgressAndPercentSignal.Dispatch();
            }
        }

        [Fact]
        public void SettingShowsTheNameAndTogglesPersist()
        {
            GameSession.LoggedIn();
            var main = GameSession.View<IdiomMainUIView>();
            GameSession.Click(main.HeadIcon);
            var setting = GameSession.View<SettingUIView>();
            Assert.NotNull(setting);
            // The settings name comes from the "nickName" PlayerPrefs string, and the expected
            // value defaults to empty when it is absent.
            Assert.Equal(PlayerPrefs.GetString("nickName", ""), setting.PlayerName.text);

            var system = ManagerMediator.GameRecord.System;
            // The starting flags are captured so each toggle can be clicked twice, leaving the
            // saved record as it was found.
            bool music = system.IsMusicOn, sound = system.IsSoundEffectOn;
            GameSession.Click(setting.MusicSoundBtn);
            Assert.Equal(!music, system.IsMusicOn);
            // A newly built GameRecord reads back the stored value, which shows the change was
            // persisted and not only set on the in-memory System object.
            Assert.Equal(!music, new com.bribevex.SDK.GameRecord().System.IsMusicOn);
            // The expected sprite name depends on the state before the click, because the icon
            // shows the new state.
            Assert.Contains(music ? "Image_SheZhi_Guan" : "Image_SheZhi_Kai", setting.MusicSoundIcon.sprite.name);
            GameSession.Click(setting.MusicEffectBtn);
            Assert.Equal(!sound, new com.bribevex.SDK.GameRecord().System.IsSoundEffectOn);
            GameSession.Click(setting.MusicSoundBtn);
            GameSession.Click(setting.MusicEffectBtn);
            Assert.Equal(music, new com.bribevex.SDK.GameRecord().System.IsMusicOn);
            Assert.Equal(sound, new com.bribevex.SDK.GameRecord().System.IsSoundEffectOn);

            GameSession.Click(setting.Private);
            // Link buttons are checked through the OpenURL line each one writes to Debug.History.
            Assert.Contains("OpenURL https://cdn.gamestudio.example/notice/private.html", Debug.History);
            GameSession.Click(setting.Player);
            Assert.Contains("OpenURL https://cdn.gamestudio.example/notice/service.html", Debug.History);
            GameSession.Click(setting.Quit);
            // Quit must close the settings view so the following clicks reach the home screen.
            Assert.False(GameSession.IsOpen(UIDefine.Name.Setting));

            // The quick toggles on the home screen.
            GameSession.Click(main.Music);
            Assert.Equal(!music, new com.bribevex.SDK.GameRecord().System.IsMusicOn);
            // The closed marker is shown when music is now off, which is the case exactly when it
            // was on before the click.
            Assert.Equal(music, main.MusicClose.activeSelf);
            GameSession.Click(main.Music);
            Assert.Equal(music, system.IsMusicOn);
            // Music on plays the hall music of scene row 1; off stops it.
            Assert.Equal(music ? AudioId.MainBgm : (AudioId?)null, ManagerMediator.AudioManager.CurrentMusic);
            GameSession.Click(main.SoundEffect);
            Assert.Equal(!sound, new com.bribevex.SDK.GameRecord().System.IsSoundEffectOn);
            Assert.Equal(sound, main.SoundEffectClose.activeSelf);
            GameSession.Click(main.SoundEffect);
            Assert.Equal(sound, system.IsSoundEffectOn);
            // The policy links and the agreement show on the YYB package only.
            Assert.False(main.PrivateService.activeInHierarchy);
            bool agreed = ManagerMediator.GameRecord.Role.HaveAgreement;
            int age = PlayerPrefs.GetInt("RealNameAge", -1);
            // The package name is read from this environment variable. It is cleared in finally so
            // later logins use the default package again.
            System.Environment.SetEnvironmentVariable("GAME_PACKAGE_NAME", "cn.pic.idiom.yyb");
            try
            {
                // Clearing the agreement and setting RealNameAge to -1 make GotoLogin treat the
                // player as new, so both the agreement and the real-name form open.
                ManagerMediator.GameRecord.Role.HaveAgreement = false;
                // A new player's login: the agreement opens over the real-name form, to be answered first.
                PlayerPrefs.SetInt("RealNameAge", -1);
                Singleton<LoginModel>.Instance.GotoLogin();
                GameSession.Run(0.5f);
                // A higher sibling index is drawn later, so the agreement must sit above the
                // real-name form.
                Assert.True(GameSession.Find(GameSession.ViewPath(UIDefine.Name.PrivateAgreement)).transform.GetSiblingIndex()
                    > GameSession.Find(GameSession.ViewPath(UIDefine.Name.RealNameAuthentication)).transform.GetSiblingIndex());
                // Both forms are closed so that the link clicks below reach the home view.
                GameSession.Close(UIDefine.Name.RealNameAuthentication);
                GameSession.Close(UIDefine.Name.PrivateAgreement);
                GameSession.Click(main.Service);
                Assert.Contains("OpenURL https://cdn.example/notice/service.html", Debug.History);
                GameSession.Click(main.Private);
                Assert.Contains("OpenURL https://cdn.example/notice/private.html", Debug.History);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("GAME_PACKAGE_NAME", null);
                // That login made the share URL with the YYB package name.
                Singleton<PromoteModel>.Instance.InitShareUrl();
                PlayerPrefs.SetInt("RealNameAge", age);
                ManagerMediator.GameRecord.Role.HaveAgreement = agreed;
                // The home screen is opened again after the restores so the following tests start
                // on it.
                GameSession.Open(UIDefine.Name.IdiomMain);
            }
        }

        [Fact]
        public void GoToAnswerSpendsStaminaOnlyAfterAPassAndTheVideoRefills()
        {
            GameSession.LoggedIn();
            var main = GameSession.View<IdiomMainUIView>();
            // Full stamina with a pass recorded is the state in which entering a level costs one
            // point.
            SetStamina(Model.MaxTiLiCount);
            Model.LastLevelIsPass = true;
            GameSession.Click(main.GoToAnswer);
            // Advancing the session clock lets the transition into the level screen finish before
            // the checks.
            GameSession.Run(1.5f);
            Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomFillInTheBlank));
            Assert.Equal(Model.MaxTiLiCount - 1, Model.TiLi);
            // Dropping below max starts the recovery timer, so the saved end time becomes
            // positive.
            Assert.True(ManagerMediator.GameRecord.Role.RecoverTiLiEndTime > 0);
            GameSession.Close(UIDefine.Name.IdiomFillInTheBlank);
            // Without a pass in between, entering again costs nothing.
            GameSession.Click(main.GoToAnswer);
            GameSession.Run(0.5f);
            Assert.Equal(Model.MaxTiLiCount - 1, Model.TiLi);
            GameSession.Close(UIDefine.Name.IdiomFillInTheBlank);
            // After the level screen closes, the title must show the spent point.
            Assert.Equal((Model.MaxTiLiCount - 1).ToString(), main.IdiomUITitleView.TiLiValue.text);

            // The title's stamina icon opens the popup; its video (TopOn stand-in) fills stamina up.
            GameSession.Click(main.IdiomUITitleView.GetTiLi);
            var getTiLi = GameSession.View<IdiomGetTiLiUIView>();
            Assert.NotNull(getTiLi);
            GameSession.Click(getTiLi.GetTiLi);
            // The popup must close itself once the reward is given. Screen() supplies the visible
            // screen as the failure message.
            Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomGetTiLi), GameSession.Screen());
            Assert.Equal(Model.MaxTiLiCount, Model.TiLi);
            // Full stamina must store a zero end time, the same rule SetStamina follows.
            Assert.Equal(0, ManagerMediator.GameRecord.Role.RecoverTiLiEndTime);
            Assert.Equal(Model.MaxTiLiCount.ToString(), main.IdiomUITitleView.TiLiValue.text);
            // At full stamina the state label shows the AlreadyFull text instead of a countdown.
            Assert.Equal(ManagerMediator.TextDict.GetString(TextDictType.AlreadyFull), main.IdiomUITitleView.TiLiState.text);
        }

        [Fact]
        public void StaminaRecoversFromTheSavedEndTime()
        {
            GameSession.LoggedIn();
            var title = GameSession.View<IdiomMainUIView>().IdiomUITitleView;
            // The maximum and the seconds needed per point are read once, so the expectations
            // below do not depend on config values.
            int max = Model.MaxTiLiCount, per = Model.EveryoneTiLiRecoverTime;
            try
            {
                // 2 points and 50 s owed: the title counts the next point down from 50 s.
                Model.TiLi = 0;
                // An end time 2 * per + 50 seconds ahead means two whole points plus a part point
                // are missing. The refresh therefore derives max - 3 and counts the part point
                // down from its 50 s.
                Model.RecoverTiLiEndTime = ManagerMediator.SystemTimeManager.ServerTime + (2L * per + 50) * 1000L;
                Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainUIRefreshSignal.Dispatch();
                // The TiLi of 0 written above does not survive: the refresh recomputes stamina
                // from the saved end time.
                Assert.Equal(max - 3, Model.TiLi);
                Assert.Equal((max - 3).ToString(), title.TiLiValue.text);
                Assert.Equal("00:00:49", title.TiLiState.text);
                // The last point comes back when its time is up.
                Model.RecoverTiLiEndTime = ManagerMediator.SystemTimeManager.ServerTime + 1500;
                Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainUIRefreshSignal.Dispatch();
                Assert.Equal(max - 1, Model.TiLi);
                GameSession.Run(2f);
                Assert.Equal(max, Model.TiLi);
                Assert.Equal(0, Model.RecoverTiLiEndTime);
                Assert.Equal(max.ToString(), title.TiLiValue.text);
                Assert.Equal(ManagerMediator.TextDict.GetString(TextDictType.AlreadyFull), title.TiLiState.text);
            }
            finally
            {
                // Restores full stamina and a zero end time whichever assertion failed.
                SetStamina(max);
            }
        }

        [Fact]
        public void IdiomMainOpensThroughIdiomContextAndWithoutStaminaOffersTheVideo()
        {
            GameSession.LoggedIn();
            var main = GameSession.View<IdiomMainUIView>();
            // The home view must be built under an IdiomRoot whose context is IdiomContext, and
            // its mediator must hold this same view and the shared model.
            Assert.IsType<IdiomContext>(main.GetComponentInParent<IdiomRoot>().Context);
            var mediator = main.GetComponent<IdiomMainUIMediator>();
            Assert.NotNull(mediator);
            Assert.Same(main, mediator.View);
            Assert.Same(Model, mediator.Model);
            Assert.Same(Model, main.Model);
            bool pass = Model.LastLevelIsPass;
            try
            {
                // With zero stamina and a pass recorded, entering needs a point the player lacks.
                // The stamina popup opens instead of the level, and stamina stays at 0.
                SetStamina(0);
                Model.LastLevelIsPass = true;
                GameSession.Click(main.GoToAnswer);
                GameSession.Run(1.5f);
                Assert.True(GameSession.IsOpen(UIDefine.Name.IdiomGetTiLi));
                Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomFillInTheBlank));
                Assert.Equal(0, Model.TiLi);
                GameSession.Click(GameSession.View<IdiomGetTiLiUIView>().Quit);
                Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomGetTiLi));
            }
            finally
            {
                Model.LastLevelIsPass = pass;
                // Refills stamina so the next test does not start empty.
                SetStamina(Model.MaxTiLiCount);
            }
        }
    }
}
