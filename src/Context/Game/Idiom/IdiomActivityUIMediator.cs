/*
 * Connects the activity panel's four touch targets to actions: each press plays a sound, then
 * either closes the panel by its UI name or asks the view to open another panel. OnRegister
 * subscribes the view's click signal to the base OnClick and builds the listener-to-action map
 * before handing over to the base registration. OnRemove works in the opposite order: the base
 * removal runs first, then the click signal is unsubscribed and the map is dropped.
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
    public class IdiomActivityUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomActivityUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Keys are the view's injected listeners. Quit uses the close sound, and the other
            // three entries use the button sound before calling their view method.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                {
                    View.Quit,
                    () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                {
                    View.IdiomDianGu,
                    () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.IdiomDianGuEvent();
                    }
                },
                {
                    View.XiuLian,
                    () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.XiuLianEvent();
                    }
                },
                {
                    View.TiaoZhan,
                    () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.IdiomTiaoZhanEvent();
                    }
                },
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
