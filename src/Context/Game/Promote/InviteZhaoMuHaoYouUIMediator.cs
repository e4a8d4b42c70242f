/*
 * Mediator for the ZhaoMuHaoYou window. OnRegister hooks the click signal and, before
 * base.OnRegister, maps Quit to a close sound and a close request by UI name, and ZhaoMuBtn to a
 * button sound and the model's share screen. OnRemove reverses the hookup after base.OnRemove.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteZhaoMuHaoYouUIMediator : PromoteBaseUIMediator
    {
        [Inject]
        public InviteZhaoMuHaoYouUIView View { get; set; }

        public override void OnRegister(){
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>{
                {View.Quit, () => {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                }},
                {View.ZhaoMuBtn, () => {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    Model.OpenShare();
                }},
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
