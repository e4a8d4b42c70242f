/*
 * Mediator for the scene loading view. It listens to the view's click signal while registered. On
 * removal it drops that listener and clears ViewEventTriggerActions.
 */
namespace com.bribevex.Context.Game.Scene
{
    using com.bribevex.SDK.UI;

    public class SceneLoadingUIMediator : SceneBaseUIMediator
    {
        [Inject]
        public SceneLoadingUIView View { get; set; }

        public override void OnRegister()
        {
            this.View.OnClickSignal.AddListener(this.OnClick);
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            this.View.OnClickSignal.RemoveListener(this.OnClick);
            base.ViewEventTriggerActions = null;
        }
    }
}
