using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Login
{
    public class LoginUIMediator : UIMediator
    {
        [Inject]
        public LoginUIView View { get; set; }

        /// <summary>
        /// The WeChat button asks the WeChat SDK for an auth code and sends it to the server; the
        /// replies go on with the login chain (MessageManager).
        /// </summary>
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.WeChatLogin,()=>
                    {
                        SDKInteractionManager.WeChatLogin(code =>
                        {
                            MessageManager.Instance.SendWeChatLogin(code);
                        });
                    }},
            };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
