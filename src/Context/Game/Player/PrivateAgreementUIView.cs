/*
 * Private-agreement popup view exposing four buttons looked up by path under Panel. It also has
 * two methods that open the privacy page and the service page through Application.OpenURL.
 * InitAfterShow only calls the base.
 */
using com.bribevex.Common;
using UnityEngine;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Player
{
    public class PrivateAgreementUIView : PlayerBaseUIView
    {
        [AutoUIInject("Panel/Sure")]
        public EventTriggerListener Sure;

        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Cancel;

        [AutoUIInject("Panel/Tip/Service")]
        public EventTriggerListener Service;

        [AutoUIInject("Panel/Tip/Private")]
        public EventTriggerListener Private;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
        }

        public void OpenPrivate()
        {
            // Fixed address; the mediator's Private button is the caller.
            Application.OpenURL("https://cdn.game-notice.example/notice/private.html");
        }

        public void OpenService()
        {
            Application.OpenURL("https://cdn.game-notice.example/notice/service.html");
        }
    }
}
