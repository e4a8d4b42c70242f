/*
 * Tests drive the scene loading screen only through the show-or-hide signal on SceneSignalManager,
 * running the game clock briefly after each dispatch so the screen has opened or closed before the
 * asserts. Both tests change flags on the shared SceneModel singleton and put them back in a
 * finally block, because later tests read the same instance. The first test checks that the slider
 * follows the model's task queue and that NextIsNotResetScrollValue keeps progress for a single
 * show. The second checks that first entry shows nothing and that NextLoadingCloseDelayTime holds
 * off one close.
 */
using System;
using com.bribevex.Common;
using com.bribevex.Context.Game.Scene;
using com.bribevex.Context.UI;
using strange.extensions.signal.impl;
using Xunit;

namespace Game.Tests
{
    public class SceneTests
    {
        /// <summary>
        /// The signal is fetched from the singleton on every use instead of being stored in a
        /// field.
        /// </summary>
        private static Signal<bool> Loading
        {
            get { return Singleton<SceneSignalManager>.Instance.CommandSignalManager.ShowOrHideSceneLoadingSignal; }
        }

        /// <summary>
        /// The 0.1 s run lets the signal's handlers open or close the screen, so callers can assert
        /// straight after.
        /// </summary>
        private static void ShowOrHide(bool show)
        {
            Loading.Dispatch(show);
            GameSession.Run(0.1f);
        }

        [Fact]
        public void LoadingScreenShowsATipAndTheLoadProgressThenCloses()
        {
            GameSession.LoggedIn();
            SceneModel model = Singleton<SceneModel>.Instance;
            // These values are saved so that the finally block can restore them.
            bool first = model.IsFirstEnterScene, scene = model.IsPreloadSceneComplete, other = model.IsPreloadOtherComplete;
            TaskQueue queue = model.LoadSceneTaskQueue;
            try
            {
                model.IsFirstEnterScene = false;
                model.IsPreloadSceneComplete = model.IsPreloadOtherComplete = true;
                // There are two tasks of weight 0.5 each, so finishing the first should put the
                // slider at half.
                model.LoadSceneTaskQueue = ManagerMediator.TaskQueueManager.Create("SceneTests")
                    .AddTaskQueue(() => { }, 0.5f).AddTaskQueue(() => { }, 0.5f);
                ShowOrHide(true);
                Assert.True(GameSession.IsOpen(UIDefine.Name.SceneLoading));
                SceneLoadingUIView view = GameSession.View<SceneLoadingUIView>();
                Assert.StartsWith("小提示：", view.Tip.text);
                Assert.Equal(0f, view.Slider.value);
                model.LoadSceneTaskQueue.Start(null);
                // After 0.6 s only the first 0.5 s task has finished, so progress is 0.5, compared
                // to three decimal places.
                GameSession.Run(0.6f);
                Assert.Equal(0.5f, view.Slider.value, 3);

                // Asked to keep its progress, the next show goes on from there; otherwise it starts at 0.
                ShowOrHide(false);
                Assert.False(GameSession.IsOpen(UIDefine.Name.SceneLoading));
                // The queue is cleared before the reopen, and the finally block puts the saved one
                // back.
                model.LoadSceneTaskQueue = null;
                model.NextIsNotResetScrollValue = true;
                ShowOrHide(true);
                Assert.Equal(0.5f, GameSession.View<SceneLoadingUIView>().Slider.value, 3);
                // A single show uses up the flag, so the show after it starts from 0 again.
                Assert.False(model.NextIsNotResetScrollValue);
                ShowOrHide(false);
                ShowOrHide(true);
                Assert.Equal(0f, GameSession.View<SceneLoadingUIView>().Slider.value);
                ShowOrHide(false);
                Assert.False(GameSession.IsOpen(UIDefine.Name.SceneLoading));
            }
            finally
            {
                model.IsFirstEnterScene = first;
                model.IsPreloadSceneComplete = scene;
                model.IsPreloadOtherComplete = other;
                model.LoadSceneTaskQueue = queue;
            }
        }

        [Fact]
        public void FirstEntryShowsNoLoadingAndACloseDelayIsWaitedOnceUnlessAShowCancelsIt()
        {
            GameSession.LoggedIn();
            SceneModel model = Singleton<SceneModel>.Instance;
            bool first = model.IsFirstEnterScene;
            try
            {
                // With first entry set, a show dispatch leaves the screen closed.
                model.IsFirstEnterScene = true;
                ShowOrHide(true);
                Assert.False(GameSession.IsOpen(UIDefine.Name.SceneLoading));

                model.IsFirstEnterScene = false;
                ShowOrHide(true);
                // The delay is set while the screen is open, before the hide is dispatched.
                model.NextLoadingCloseDelayTime = 1f;
                ShowOrHide(false);
                GameSession.Run(0.5f);
                // Only 0.6 s has passed since the hide (0.1 + 0.5), which is under the 1 s delay,
                // so the screen is still open.
                Assert.True(GameSession.IsOpen(UIDefine.Name.SceneLoading));
                // A show stops the pending close.
                ShowOrHide(true);
                // This run goes past the point where the 1 s close would have fired.
                GameSession.Run(1f);
                Assert.True(GameSession.IsOpen(UIDefine.Name.SceneLoading));

                ShowOrHide(false);
                GameSession.Run(0.5f);
                // 0.6 s after this hide the screen is still open; after the next 0.6 s it is 1.2
                // s, past the delay.
                Assert.True(GameSession.IsOpen(UIDefine.Name.SceneLoading));
                GameSession.Run(0.6f);
                Assert.False(GameSession.IsOpen(UIDefine.Name.SceneLoading));
                Assert.Equal(0f, model.NextLoadingCloseDelayTime);
                // The delay is used once: the next close is at once.
                ShowOrHide(true);
                ShowOrHide(false);
                Assert.False(GameSession.IsOpen(UIDefine.Name.SceneLoading));
            }
            finally
            {
                model.IsFirstEnterScene = first;
                // This is reset to 0 rather than to a saved value, matching what a used delay
                // leaves behind.
                model.NextLoadingCloseDelayTime = 0f;
            }
        }
    }
}
