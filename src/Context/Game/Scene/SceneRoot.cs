/*
 * Root component that creates the SceneContext in Awake, passing itself as the context view.
 */
namespace com.bribevex.Context.Game.Scene
{
    public class SceneRoot : ContextRoot<SceneRoot, SceneContext>
    {
        private void Awake()
        {
            base.Context = new SceneContext(this);
        }
    }
}
