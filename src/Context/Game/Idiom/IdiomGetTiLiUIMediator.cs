/*
 * Connects the TiLi popup's two buttons. Cancel plays the close sound and closes the popup; the
 * TiLi button plays the button sound and hands off to the view's GetTiLiEvent, which decides
 * whether a video is shown.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using com.bribevex.SDK.Audio;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomGetTiLiUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomGetTiLiUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>()
            {
                { View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                { View.GetTiLi, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.GetTiLiEvent();
                    }
                }
             };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Teardown runs base.OnRemove first, then detaches the click listener and drops the
            // action map built in OnRegister.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }

    }
}
