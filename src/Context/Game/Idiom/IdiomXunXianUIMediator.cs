/*
 * Mediator of the seek-an-immortal screen. It sends the view's clicks through OnClick to a table
 * of per-button actions. Cancel plays the close sound and closes the screen by its own name, and
 * XunXian plays the button sound and runs the view's draw.
 */
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXunXianUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomXunXianUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Cancel, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                { View.XunXian, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // XunXianEvent ignores every press after the first until InitAfterShow
                        // runs again, so repeated taps give one draw per opening.
                        View.XunXianEvent();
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
