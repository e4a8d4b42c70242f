/*
 * Handles quitting from login. It first sets ReloginCommand's static flag to true, then dispatches
 * the relogin signal, then logs out through the SDK manager.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Login
{
    public class LoginQuitGameCommand : LoginBaseCommand
    {
        public override void Execute()
        {
            ReloginCommand.IsCanUse = true;
            Singleton<LoginSignalManager>.Instance.CommandSignalManager.ReloginSignal.Dispatch();
            AllSDKManager.Logout();

        }
    }
}
