/*
 * Mediator for the red-packet record window. On register it hooks the view's click signal and maps
 * the close button to a close sound plus a close request for this UI by name, filling the map
 * before base.OnRegister runs. On remove it unhooks the signal and drops the map.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteRedPacketRecordUIMediator : PromoteBaseUIMediator
    {
        [Inject] public InviteRedPacketRecordUIView View { get; set; }

        public override void OnRegister(){
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>{
                {View.Quit, () => {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                }}
            };
            base.OnRegister();
        }

        public override void OnRemove(){
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
