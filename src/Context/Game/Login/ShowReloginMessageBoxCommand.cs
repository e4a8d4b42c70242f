/*
 * Command bound to the show-relogin-message-box signal in LoginContext. Its Execute body is empty.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Login
{
    public class ShowReloginMessageBoxCommand : LoginBaseCommand
    {
        public override void Execute()
        {
        }
    }
}
