using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Binds quit, start, the no-times confirm and the two answer choices of the cultivation quiz;
    /// the panel is rebuilt when IdiomXiuLianInitPanel fires.
    /// </summary>
    public class IdiomXiuLianUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomXiuLianUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            SignalManager.ViewSignalManager.IdiomXiuLianInitPanel.AddListener(View.InitPanel);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        // A round left open keeps its used time, so the view spends it on the next
                        // open; OnHide stops the timer.
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                { View.StartXiuLian, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.StartXiuLianEvent();
                    }
                },
                { View.NoTimesOk, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                }
            };
            ArrayViewEventTriggerActions = new Dictionary<EventTriggerListener[], Action<int>>
            {
                { View.ClickAnswers, (index) =>
                    {
                        // One choice per question: IsDone is set by the first click and cleared
                        // when the next question is shown.
                        if (View.IsDone)
                        {
                            return;
                        }
                        View.ClickAnswersEvent(index);
                    }
                }
            };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();

            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.IdiomXiuLianInitPanel.RemoveListener(View.InitPanel);
            ViewEventTriggerActions = null;
            ArrayViewEventTriggerActions = null;
        }
    }
}
