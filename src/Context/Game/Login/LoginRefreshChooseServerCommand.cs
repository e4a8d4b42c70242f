/*
 * Login command whose Execute body is empty, so running it has no effect.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Login
{
    public class LoginRefreshChooseServerCommand : LoginBaseCommand
    {
        public override void Execute()
        {
        }
    }
}
