/*
 * Unity component that creates the PromoteContext in Awake, passing itself as the root view.
 */
namespace com.bribevex.Context.Game.Promote
{
    public class PromoteRoot : ContextRoot<PromoteRoot, PromoteContext>
    {
        private void Awake()
        {
            Context = new PromoteContext(this);
        }
    }
}
