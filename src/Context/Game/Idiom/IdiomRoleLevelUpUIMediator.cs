/*
 * Connects IdiomRoleLevelUpUIView to the shared click handling. The Cancel control plays the close
 * sound and then asks the UI signal manager to close this view by name. OnRemove calls the base
 * first and then unhooks the signal and drops the control map.
 */
using System.Collections.Generic;

using strange.extensions.mediation.impl;

using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomRoleLevelUpUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomRoleLevelUpUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            // The map is filled before base.OnRegister runs, and Cancel is its only entry.
            ViewEventTriggerActions = new Dictionary<SDK.UI.EventTriggerListener, System.Action>{
                {View.Cancel,()=>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },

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
