/*
 * Mediator for the private-agreement popup. On register it routes the view's clicks to OnClick and
 * keys four buttons to actions. On remove it detaches that listener and drops the map. Cancel
 * quits the app. Sure marks the role as having agreed, saves the game record and closes the popup.
 * Service and Private ask the view to open the matching page.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Player
{
    public class PrivateAgreementUIMediator : PlayerBaseUIMediator
    {
        [Inject]
        public PrivateAgreementUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Cancel,()=>{
                        UnitySingletonPersistent<PlatformDevice>.Instance.QuitApp();
                    }},

                { View.Sure,()=>{
                        ManagerMediator.GameRecord.Role.HaveAgreement = true;
                        // Saving right after setting the flag writes the agreement to the record
                        // before the popup closes.
                        ManagerMediator.GameRecord.Save();
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }},
                { View.Service,()=>
                    {
                        View.OpenService();
                    }},
                { View.Private,()=>
                    {
                        View.OpenPrivate();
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
