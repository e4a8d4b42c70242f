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
            // 进入大厅: 邀请/分享要用登录后的玩家信息和服务器地址
            Singleton<PromoteModel>.Instance.InitParam();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.Login);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomMain });
            Singleton<SceneSignalManager>.Instance.CommandSignalManager.ShowOrHideSceneLoadingSignal.Dispatch(false);
            // 防沉迷: 未实名的玩家先实名认证
            Singleton<AntiAddictionManager>.Instance.Start(false);
        }
    }
}
