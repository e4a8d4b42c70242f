/*
 * Second half of a scene change: a coroutine waits for the preload flag, then runs the two
 * finish-step signals through a task queue, and its end callback clears the change flags, hides
 * the loading screen and dispatches the camera signal.
 */
namespace com.bribevex.Context.Game.Scene
{
    using com.bribevex.Common;
    using System.Collections;
    using UnityEngine;

    /// <summary>
    /// Waits for the preload, then runs the two finish steps through LoadSceneTaskQueue (the
    /// loading screen's bar follows it) and hides the loading screen.
    /// </summary>
    public class LoadSceneCommand : SceneBaseCommand
    {
        private const string GroupName = "LoadScene";

        public override void Execute()
        {
            ContextEntranceUtils.StaticStartCoroutine(this.LoadSceneAsync());
        }

        private IEnumerator LoadSceneAsync()
        {
            // ChangeSceneCommand dispatches the preload and load signals back to back, so this
            // wait keeps step 1 from running before the preload completes.
            yield return new WaitUntil(() => this.Model.IsPreloadComplete);
            SceneSignalManager.CommandManager commandSignalManager = this.SignalManager.CommandSignalManager;
            this.Model.LoadSceneTaskQueue = ManagerMediator.TaskQueueManager.Create(GroupName)
                .AddTaskQueue(() => commandSignalManager.OnLoadSceneFinishStep1Signal.Dispatch(), 0.1f)
                .AddTaskQueue(() => commandSignalManager.OnLoadSceneFinishStep2Signal.Dispatch(), 0.1f);
            this.Model.LoadSceneTaskQueue.Start(() =>
            {
                // Until this callback clears IsChangeScene, ChangeSceneCommand ignores every
                // further change request.
                this.Model.IsChangeScene = false;
                this.Model.IsFirstEnterScene = false;
                commandSignalManager.ShowOrHideSceneLoadingSignal.Dispatch(false);
                commandSignalManager.OnAfterShowCameraSignal.Dispatch();
            });
        }
    }
}
