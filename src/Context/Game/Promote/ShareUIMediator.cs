/*
 * Mediator for the share window. It maps Quit to the view's animated close and the two share
 * buttons to WeChatEvent and WcFriendEvent. It hooks the click signal on register, and unhooks it
 * and clears the map on remove.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Promote
{
    public class ShareUIMediator : PromoteBaseUIMediator
    {
        [Inject]
        public ShareUIView View { get; set; }

        public override void OnRegister(){
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>{
                {View.Quit, View.TweenClosePanel},
                {View.btnWechat, View.WeChatEvent},
                {View.btnWcFriend, View.WcFriendEvent}
            };
            base.OnRegister();
        }

        public override void OnRemove(){
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
