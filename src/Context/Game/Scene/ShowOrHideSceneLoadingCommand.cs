/*
 * Shows or hides the scene loading UI according to the injected bool. Showing first cancels any
 * pending delayed close in the LoadingView task group. It then opens the UI unless this is the
 * first scene entry, and resets the flag that keeps progress. Hiding closes the UI at once when
 * the delay is 0. Otherwise it closes the UI through a LoadingView task queue after
 * NextLoadingCloseDelayTime, then sets the delay back to 0.
 */
namespace com.bribevex.Context.Game.Scene
{
    using com.bribevex.Common;
    using com.bribevex.Context.UI;
    using com.bribevex.SDK;
    using System;
    using System.Runtime.CompilerServices;

    public class ShowOrHideSceneLoadingCommand : SceneBaseCommand
    {
        [Inject]
        public bool IsShow { get; set; }

        public override void Execute()
        {
            if (this.IsShow)
            {
                // Stopping the group first keeps an earlier delayed close from shutting the
                // loading screen that is about to open.
                ManagerMediator.TaskQueueManager.StopGroup("LoadingView");
                if (!Singleton<SceneModel>.Instance.IsFirstEnterScene)
                {
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam {
                        UIName = UIDefine.Name.SceneLoading
                    });
                }
                base.Model.NextIsNotResetScrollValue = false;
            }
            else if (MathUtils.IsEqual(base.Model.NextLoadingCloseDelayTime, 0f))
            {
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.SceneLoading);
            }
            else
            {
                // An empty task with the delay's length works as a timer. The Start callback
                // closes the UI once that task has run.
                ManagerMediator.TaskQueueManager.Create("LoadingView").AddTaskQueue(delegate {
                }, base.Model.NextLoadingCloseDelayTime).Start(delegate {
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.SceneLoading);
                    base.Model.NextLoadingCloseDelayTime = 0f;
                });
            }
        }
    }
}
