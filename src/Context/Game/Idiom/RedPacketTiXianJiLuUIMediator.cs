/*
 * Connects RedPacketTiXianJiLuUIView's click signal to the inherited OnClick and maps its Quit
 * listener to a close sound plus a close-UI dispatch for this view. The dictionary is assigned
 * before base.OnRegister. OnRemove removes the listener and clears the dictionary.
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
    public class RedPacketTiXianJiLuUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public RedPacketTiXianJiLuUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
        {
            {
              View.Quit,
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
