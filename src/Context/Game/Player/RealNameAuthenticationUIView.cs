/*
 * Real-name authentication popup view with Cancel and Sure buttons plus name and ID number fields,
 * all looked up by path under Panel. Each field path is injected twice: once as the InputField
 * whose text the mediator reads, and once as a click listener on the same object.
 */
using com.bribevex.Common;
using UnityEngine;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Player
{
    public class RealNameAuthenticationUIView : PlayerBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Cancel;

        [AutoUIInject("Panel/Sure")]
        public EventTriggerListener Sure;

        [AutoUIInject("Panel/NameInputField")]
        public InputField NameInputField;
        
        [AutoUIInject("Panel/IDNumberInputField")]
        public InputField IDNumberInputField;

        [AutoUIInject("Panel/NameInputField")]
        public EventTriggerListener NameClick;

        [AutoUIInject("Panel/IDNumberInputField")]
        public EventTriggerListener NumberClick;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
        }
    }
}
