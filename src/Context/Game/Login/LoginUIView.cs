using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// Login screen: one WeChat login button.
    /// </summary>
    public class LoginUIView : UIView
    {
        [AutoUIInject("Panel/WeChatLogin")]
        public EventTriggerListener WeChatLogin;
    }
}
