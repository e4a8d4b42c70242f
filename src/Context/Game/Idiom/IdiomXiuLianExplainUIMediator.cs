/*
 * Wires the wrong-answer explanation screen. Ok plays the button sound and calls View.OkEvent,
 * which closes this screen and opens the close prompt with the quiz view. OnRemove calls the base
 * first, then unsubscribes the click listener and clears the action map.
 */
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXiuLianExplainUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomXiuLianExplainUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Ok, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.OkEvent(); } },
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
