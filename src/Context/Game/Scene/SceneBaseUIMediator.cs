/*
 * Base for scene UI mediators that adds injected SceneModel and SceneSignalManager to UIMediator.
 */
namespace com.bribevex.Context.Game.Scene
{
    public abstract class SceneBaseUIMediator : UIMediator
    {
        [Inject]
        public SceneModel Model { get; set; }

        [Inject]
        public SceneSignalManager SignalManager { get; set; }
    }
}
