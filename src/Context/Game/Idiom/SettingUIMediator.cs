/*
 * Wires SettingUIView's controls when the mediator registers. The close button plays the button
 * sound and closes the view by name. The two toggle buttons flip music and sound effects, and the
 * two link buttons open the service and privacy pages. OnRemove unhooks the click signal and
 * clears the map.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class SettingUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public SettingUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<SDK.UI.EventTriggerListener, System.Action>
            {
                {View.Quit,() =>
                    {
                        // Closing here uses the Button sound, not the Close sound that the other
                        // popups play.
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },

                {View.MusicSoundBtn,View.MusicSoundEvent},
                {View.MusicEffectBtn,View.MusicEffectEvent},
                {View.Player,()=>
				{
					// The Player control opens the service page, not the privacy page.
					View.OpenServiceUrl();
				} },
				{View.Private,()=>
				{
					View.OpenPrivateUrl();
				} }
            };

            // All entries are in place before the base registration runs.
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
