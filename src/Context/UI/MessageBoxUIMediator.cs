/*
 * Handles Confirm and Cancel for every message box type through one action table. Each entry plays
 * its sound, copies the matching callback out of the view's parameter, dispatches the close for
 * the view's own name, then invokes the copied callback if there is one. The Param null check also
 * covers a view whose InitAfterShow has not run, since that is where Param is filled.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Mediator shared by all message boxes: Confirm or Cancel closes the box, then runs its action.
    /// </summary>
    public class MessageBoxUIMediator : UIMediator
    {
        /// <summary>
        /// Every message box view derives from MessageBoxUIView and is injected as it.
        /// </summary>
        [Inject]
        public global::MessageBoxUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Confirm, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // The callback is copied before the close because CloseUICommand destroys
                        // the view, so invoking it does not depend on the destroyed view.
                        Action confirmAction = View.Param != null ? View.Param.ConfirmAction : null;
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        if (confirmAction != null)
                        {
                            confirmAction();
                        }
                    }
                },
                { View.Cancel, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        // A box opened without a CancelAction simply closes.
                        Action cancelAction = View.Param != null ? View.Param.CancelAction : null;
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        if (cancelAction != null)
                        {
                            cancelAction();
                        }
                    }
                },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // Removing the listener and clearing the table drops the closures that hold the view.
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
