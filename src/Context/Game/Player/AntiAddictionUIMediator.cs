/*
 * Mediator for the anti-addiction popup. On register it routes the view's clicks to OnClick and
 * keys the Sure button to an action that closes this UI and then quits the app. On remove it
 * detaches that listener and drops the action map.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Player;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Player
{
    public class AntiAddictionUIMediator : PlayerBaseUIMediator
    {
        [Inject]
        public AntiAddictionUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Sure,()=>{
                        // The close signal goes out before QuitApp, so the popup is closed while
                        // the app is still running.
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        UnitySingletonPersistent<PlatformDevice>.Instance.QuitApp();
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
