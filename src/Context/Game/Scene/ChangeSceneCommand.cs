namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// Changes to another scene: sets the current scene, shows the loading screen, then starts the
    /// preload and the load. A change that comes while one is running is ignored.
    /// </summary>
    public class ChangeSceneCommand : SceneBaseCommand
    {
        public class CommandParam
        {
            public SceneId SceneId;
        }

        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            if (base.Model.IsChangeScene)
            {
                return;
            }
            base.Model.IsChangeScene = true;
            base.Model.CurrentSceneId = this.Param.SceneId;
            base.SignalManager.CommandSignalManager.ShowOrHideSceneLoadingSignal.Dispatch(true);
            base.SignalManager.CommandSignalManager.PreloadSceneSignal.Dispatch();
            base.SignalManager.CommandSignalManager.LoadSceneSignal.Dispatch();
        }
    }
}
