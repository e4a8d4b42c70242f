/*
 * Wires the buy popup's buttons. Cancel plays the close sound and closes this UI by name, while
 * Buy and FreeGet forward to the view's handlers.
 */
using com.bribevex.Common;
using System;
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomBuyUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomBuyUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // The map is filled before base.OnRegister and set to null after base.OnRemove.
            ViewEventTriggerActions = new Dictionary<SDK.UI.EventTriggerListener, Action>
            {
                { View.Cancel,delegate ()
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                {View.Buy,delegate () { View.BuyEvent(); } },
                {View.FreeGet,delegate () { View.FreeGetEvent(); } }
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // Drops the click listener added in OnRegister so a removed mediator no longer handles
            // clicks.
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
