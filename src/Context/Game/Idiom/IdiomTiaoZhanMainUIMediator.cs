/*
 * Connects the three buttons of the IdiomTiaoZhanMain panel to its view, each playing the button
 * sound first. Quit closes the panel by its UIName. ResetTiaoZhan re-initialises every unfinished
 * word and answer tile. Hint goes through the view's hint logic, which spends a hint or falls back
 * to a reward video.
 */
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.api;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomTiaoZhanMainUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomTiaoZhanMainUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // Only closes the panel; the used time the timer has been saving stays in
                        // the model, so the IdiomTiaoZhan panel later offers Continue.
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                { View.ResetTiaoZhan, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.TiaoZhanRestart();
                    }
                },
                { View.Hint, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.TiaoZhanHintEvent();
                    }
                }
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
