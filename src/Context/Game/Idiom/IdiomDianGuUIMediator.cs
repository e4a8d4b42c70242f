/*
 * Wires the word-collection list panel's only touch target, Quit, which plays the close sound and
 * closes the panel by its UI name. Registration subscribes the view's click signal and builds the
 * one-entry map before the base registration. Removal runs the base first, then unsubscribes and
 * clears the map.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using strange.extensions.mediation.impl;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomDianGuUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomDianGuUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                {
                    View.Quit,
                    () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                }
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            this.ViewEventTriggerActions = null;
        }
    }
}
