/*
 * Wires the chip activity screen to input and data: registration adds the view's click listener,
 * subscribes View.Refresh to the idiom refresh-chip signal, and maps the Close button to a close
 * sound and a close request for this screen by its UIName. Removal undoes each of these after the
 * base removal.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Activity
{
    public class ChipMainUIMediator : UIMediator
    {
        [Inject]
        public ChipMainUIView View { get; set; }

        public override void OnRegister()
        {
            this.View.OnClickSignal.AddListener(this.OnClick);
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainRefreshChipSignal.AddListener(this.View.Refresh);
            // The Close entry is assigned before base.OnRegister runs, and the map is set to null
            // again in OnRemove.
            base.ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { this.View.Close, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        base.UISignalManager.CloseUISignal.Dispatch(this.View.UIName);
                    }
                }
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            this.View.OnClickSignal.RemoveListener(this.OnClick);
            // Pairs with the AddListener above. The signal lives on a singleton that outlasts this
            // screen, so leaving the listener would keep calling Refresh on a removed view.
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainRefreshChipSignal.RemoveListener(this.View.Refresh);
            base.ViewEventTriggerActions = null;
        }
    }
}
