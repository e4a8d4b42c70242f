/*
 * Strange context for the scene module. It maps the scene model and signal manager, binds the
 * loading view to its mediator, and binds four command signals to their commands.
 */
namespace com.bribevex.Context.Game.Scene
{
    using com.bribevex.Common;
    using strange.extensions.context.api;
    using UnityEngine;

    public class SceneContext : SignalMVCSContext<SceneStartSignal>
    {
        public SceneContext(MonoBehaviour view) : base(view)
        {
        }

        public override IContext Start()
        {
            base.Start();
            // The start signal is dispatched only after base.Start returns, so the start command
            // runs once the context has started.
            base.InjectionBinder.GetInstance<SceneStartSignal>().Dispatch();
            return this;
        }

        protected override void MapBindings()
        {
            base.MapBindings<SceneSignalManager, SceneModel, SceneStartCommand>(Singleton<SceneSignalManager>.Instance, Singleton<SceneModel>.Instance);
            base.BindUIView<SceneLoadingUIView, SceneLoadingUIMediator>();
            // Only these four command signals get commands. The finish-step signals and
            // OnAfterShowCameraSignal are not bound here.
            base.CommandBinder.Bind(Singleton<SceneSignalManager>.Instance.CommandSignalManager.ChangeSceneSignal).To<ChangeSceneCommand>();
            base.CommandBinder.Bind(Singleton<SceneSignalManager>.Instance.CommandSignalManager.LoadSceneSignal).To<LoadSceneCommand>();
            base.CommandBinder.Bind(Singleton<SceneSignalManager>.Instance.CommandSignalManager.PreloadSceneSignal).To<PreloadSceneCommand>();
            base.CommandBinder.Bind(Singleton<SceneSignalManager>.Instance.CommandSignalManager.ShowOrHideSceneLoadingSignal).To<ShowOrHideSceneLoadingCommand>();
        }
    }
}
