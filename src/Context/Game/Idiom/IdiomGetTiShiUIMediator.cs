/*
 * Wires the two buttons of the IdiomGetTiShi panel to its view. TiaoGuo zeroes TiaoZhanTiShiTimes
 * and moves on to the IdiomTiaoZhanMain panel. GetTiShi plays a reward video through the view, and
 * on success the view sets the count to 2 and opens the same panel.
 */
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.api;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomGetTiShiUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomGetTiShiUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.TiaoGuo, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // With zero hints, the first hint request on the main panel goes straight
                        // to a reward video, because TiaoZhanHintEvent checks for a count of zero
                        // or less.
                        Model.IdiomActivity.TiaoZhanTiShiTimes = 0;
                        View.OpenUI();
                    }
                },
                { View.GetTiShi, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.ShowVideoEvent();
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
