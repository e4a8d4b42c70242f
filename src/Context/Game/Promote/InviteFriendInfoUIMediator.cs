/*
 * Connects the friend info panel's input to handlers. The view's click signal goes to the base
 * OnClick, and the Quit trigger plays the close sound and dispatches the close signal with the
 * view's UIName. OnRemove takes back the listener added in OnRegister and clears the trigger map.
 */
using System.Collections.Generic;
using com.bribevex.SDK.UI;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using com.bribevex.Context.UI;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteFriendInfoUIMediator : PromoteBaseUIMediator
    {
        [Inject] public InviteFriendInfoUIView View { get; set; }

        //此方法在家加载完成整个面板后执行,主要是监听View的框架的布局(如按钮等)
        //在此方法中监听需在OnRemove()方法中移除监听
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                {View.Quit,delegate {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                }},
            };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Base cleanup runs first; after it, this mediator's own listener and trigger map are
            // released.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
