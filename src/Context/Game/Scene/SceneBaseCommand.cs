/*
 * Base for scene commands. It supplies injected SceneModel, SceneSignalManager, UISignalManager
 * and UIModel, so subclasses such as PreloadSceneCommand can read and update scene state.
 */
namespace com.bribevex.Context.Game.Scene
{
    using com.bribevex.Context.UI;

    public abstract class SceneBaseCommand : CommandBase
    {
        [Inject]
        public SceneModel Model { get; set; }

        [Inject]
        public SceneSignalManager SignalManager { get; set; }

        [Inject]
        public global::com.bribevex.Context.UI.UISignalManager UISignalManager { get; set; }

        [Inject]
        public UIModel UIModel { get; set; }
    }
}
