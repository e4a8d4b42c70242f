/*
 * Tests open screens through GameSession or UI signals, then check the view, its mediator and
 * model, and that button clicks close the screen. The message box test reuses one parameter object
 * for both a cancel and a confirm, and only the confirm should run its action. The prompt test
 * checks that shown text goes away after time passes.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class UITests
    {
        [Fact]
        public void ScreenOpensUnderItsContextWithItsMediatorAndAClickClosesIt()
        {
            GameSession.LoggedIn();
            GameSession.Open(UIDefine.Name.IdiomGetTiLi);
            IdiomGetTiLiUIView view = GameSession.View<IdiomGetTiLiUIView>();
            Assert.NotNull(view);
            // The screen is placed under the IdiomRoot node.
            Assert.StartsWith("IdiomRoot/", GameSession.ViewPath(UIDefine.Name.IdiomGetTiLi));
            Assert.NotNull(view.GetComponent<IdiomGetTiLiUIMediator>());
            // The view's model is the same IdiomModel singleton the rest of the game uses.
            Assert.Same(Singleton<IdiomModel>.Instance, view.Model);

            GameSession.Click(view.Quit);
            Assert.False(GameSession.IsOpen(UIDefine.Name.IdiomGetTiLi));
            Assert.Null(GameSession.View<IdiomGetTiLiUIView>());
        }

        [Fact]
        public void MessageBoxConfirmRunsItsActionAndCancelDoesNot()
        {
            GameSession.LoggedIn();
            int confirmed = 0;
            // Only the second argument, the confirm action, is counted; the other actions are left
            // null.
            var param = new OpenMessageBoxCommand.CommandParam(MessageBoxDictType.MessageBox3, () => confirmed++, null, null, "确定吗？", null);
            Singleton<UISignalManager>.Instance.OpenMessageBoxSignal.Dispatch(param);
            // The 0.3 s run lets the signal open the box before its buttons are looked up.
            GameSession.Run(0.3f);
            string path = GameSession.ViewPath(UIDefine.Name.MessageBox3);
            Assert.True(GameSession.ShowsText("确定吗？"));
            // Buttons are found by child name under the view's path.
            GameSession.Click(path + "/Cancel");
            Assert.Equal(0, confirmed);
            Assert.False(GameSession.IsOpen(UIDefine.Name.MessageBox3));

            // Dispatching the same parameters again opens a new box after the cancel.
            Singleton<UISignalManager>.Instance.OpenMessageBoxSignal.Dispatch(param);
            GameSession.Run(0.3f);
            GameSession.Click(GameSession.ViewPath(UIDefine.Name.MessageBox3) + "/Confirm");
            Assert.Equal(1, confirmed);
            Assert.False(GameSession.IsOpen(UIDefine.Name.MessageBox3));
        }

        [Fact]
        public void PromptShowsThenHides()
        {
            GameSession.LoggedIn();
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("提示一下");
            GameSession.Run(0.1f);
            Assert.True(GameSession.ShowsText("提示一下"));
            // After 2.6 s in all, the prompt text is no longer shown.
            GameSession.Run(2.5f);
            Assert.False(GameSession.ShowsText("提示一下"));
        }
    }
}
