using com.bribevex.Common;
using com.bribevex.Context.Game.Promote;
using com.bribevex.Context.Game.Scene;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// Login state; GotoLogin enters the home screen once the login chain has finished.
    /// </summary>
    public class LoginModel : Singleton<LoginModel>, IModelSingleton
    {
        public void Init()
        {
        }

        /// <summary>
        /// Called by the PAYMENT_PROGRESS reply, the last step of the login chain: opens IdiomMain
        /// behind the loading screen.
        /// </summary>
        public void GotoLogin()
        {
            Singleton<SceneSignalManager>.Instance.CommandSignalManager.ShowOrHideSceneLoadingSignal.Dispatch(true);
            // Entering the hall: invites and sharing need the logged-in player's info and the server address
            Singleton<PromoteModel>.Instance.InitParam();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.Login);
            // Anti-addiction: a player with no real name gives one first, under what the home screen opens over it (the agreement)
            Singleton<AntiAddictionManager>.Instance.Start(false);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomMain });
            Singleton<SceneSignalManager>.Instance.CommandSignalManager.ShowOrHideSceneLoadingSignal.Dispatch(false);
        }
    }
}
