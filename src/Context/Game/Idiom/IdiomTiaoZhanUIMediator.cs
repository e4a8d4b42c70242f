/*
 * Binds the five buttons of the IdiomTiaoZhan entry panel. Quit and Finish only close the panel,
 * with the close and button sounds respectively. ShowVideo starts a reward video on the view.
 * StartTiaoZhan and Continue both go to StartTiaoZhanEvent, which chooses between the
 * IdiomGetTiShi panel and the main panel from the saved used time.
 */
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.api;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomTiaoZhanUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomTiaoZhanUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                { View.Finish, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                { View.ShowVideo, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.ShowVideoEvent();
                    }
                },
                { View.StartTiaoZhan, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.StartTiaoZhanEvent();
                    }
                },
                { View.Continue, () =>
                    {
                        // Continue shares Start's handler; the view shows Continue only when
                        // TiaoZhanUseTime is not zero, so the handler opens the main panel
                        // directly.
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.StartTiaoZhanEvent();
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
