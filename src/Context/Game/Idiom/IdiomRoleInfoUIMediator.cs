/*
 * Connects IdiomRoleInfoUIView's click signal to the inherited OnClick and maps the Cancel
 * listener to a close sound plus a close-UI dispatch for this view. The action dictionary is
 * filled before base.OnRegister runs. OnRemove removes the listener and clears the dictionary.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using UnityEngine;
using strange.extensions.context.api;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomRoleInfoUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomRoleInfoUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
        {
            {
              View.Cancel,
              () =>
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
