/*
 * Start command that PlayerContext passes to MapBindings. Its Execute body is empty.
 */
namespace com.bribevex.Context.Game.Player
{
    public class PlayerStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
