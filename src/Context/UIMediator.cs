using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context
{
    /// <summary>
    /// 界面中介基类：子类在 OnRegister 里填好按钮表，并把 OnClick 挂到 View.OnClickSignal 上，
    /// 点击时运行对应的动作。
    /// </summary>
    public abstract class UIMediator : Mediator
    {
        /// <summary>
        /// 按钮 -> 点击动作
        /// </summary>
        protected Dictionary<EventTriggerListener, Action> ViewEventTriggerActions { get; set; }

        /// <summary>
        /// 按钮组 -> 点击动作（参数为按钮在组里的下标）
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
