using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context
{
    /// <summary>
    /// Base UI mediator: subclasses fill the button tables in OnRegister and hook OnClick to View.OnClickSignal,
    /// so a click runs the matching action.
    /// </summary>
    public abstract class UIMediator : Mediator
    {
        /// <summary>
        /// Button -> click action.
        /// </summary>
        protected Dictionary<EventTriggerListener, Action> ViewEventTriggerActions { get; set; }

        /// <summary>
        /// Button group -> click action (the argument is the button's index in the group).
        /// </summary>
        protected Dictionary<EventTriggerListener[], Action<int>> ArrayViewEventTriggerActions { get; set; }

        public UISignalManager UISignalManager
        {
            get { return Singleton<UISignalManager>.Instance; }
        }

        public UIModel UIModel
        {
            get { return Singleton<UIModel>.Instance; }
        }

        protected void OnClick(EventTriggerListener listener)
        {
            if (listener == null)
            {
                return;
            }
            Action action;
            if (ViewEventTriggerActions != null && ViewEventTriggerActions.TryGetValue(listener, out action))
            {
                if (action != null)
                {
                    action();
                }
                return;
            }
            if (ArrayViewEventTriggerActions == null)
            {
                return;
            }
            foreach (KeyValuePair<EventTriggerListener[], Action<int>> pair in ArrayViewEventTriggerActions)
            {
                if (pair.Key == null)
                {
                    continue;
                }
                int index = Array.IndexOf(pair.Key, listener);
                if (index >= 0)
                {
                    if (pair.Value != null)
                    {
                        pair.Value(index);
                    }
                    return;
                }
            }
        }
    }
}
