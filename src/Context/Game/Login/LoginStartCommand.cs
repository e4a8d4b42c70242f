/*
 * Start command that LoginContext passes to MapBindings. Its Execute body is empty.
 */
namespace com.bribevex.Context.Game.Login
{
    public class LoginStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
