/*
 * Wires the more-friends panel. Quit closes it with a sound, and the Prepage and Nextpage triggers
 * call the view's paging handlers. The InviteMoreFriendRefreshSignal reloads the current page.
 * Each listener added in OnRegister is removed in OnRemove.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.EventSystems;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteMoreFriendsUIMediator : PromoteBaseUIMediator
    {
        [Inject] public InviteMoreFriendsUIView View { get; set; }

        //此方法在家加载完成整个面板后执行,主要是监听View的框架的布局(如按钮等)
        //在此方法中监听需在OnRemove()方法中移除监听
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // The view listens for the refresh signal only while this mediator is registered;
            // OnRemove removes the same method.
            SignalManager.ViewSignalManager.InviteMoreFriendRefreshSignal.AddListener(View.RefreshCrtPage);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                {View.Quit,delegate {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }},
                {View.Prepage,View.PrepageEvent},
                {View.Nextpage,View.NextpageEvent},
            };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.InviteMoreFriendRefreshSignal.RemoveListener(View.RefreshCrtPage);
            ViewEventTriggerActions = null;
        }
    }
}
