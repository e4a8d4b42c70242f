/*
 * Start command for the promote context; its Execute does nothing.
 */
namespace com.bribevex.Context.Game.Promote
{
    public class PromoteStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
