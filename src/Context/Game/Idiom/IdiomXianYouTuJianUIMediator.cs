/*
 * Connects the XianYou catalogue screen's events to handlers. On register it subscribes the shared
 * click handler and maps the Cancel trigger to a close sound and a close request carrying the
 * view's UI name. On remove it unsubscribes and drops that action table.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXianYouTuJianUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomXianYouTuJianUIView View { get; set; }
        
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Cancel is the only trigger mapped here; other clicks reach only the shared OnClick
            // handler.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>()
            {
                {View.Cancel, ()=>
                    {
                         ManagerMediator.AudioManager.PlayAudio(Common.AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }}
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
