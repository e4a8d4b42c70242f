using System;
using System.Collections.Generic;
using System.Reflection;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Base of the screens. On Awake it fills the [AutoUIInject] fields and binds its buttons (EventTriggerListener
    /// fields, arrays, and element views' buttons with no handler of their own) to OnClickSignal, then registers
    /// with its context, so the fields are ready in the mediator's OnRegister.
    /// </summary>
    public class UIView : View
    {
        private readonly Signal<EventTriggerListener> _onClickSignal = new Signal<EventTriggerListener>();
        private UIStateKeepParam _stateKeepParam;
        private bool _isDestroyUI;

        /// <summary>
        /// Dispatched with the button when any button of the screen is clicked.
        /// </summary>
        public Signal<EventTriggerListener> OnClickSignal
        {
            get { return _onClickSignal; }
        }

        public UIDefine.Name UIName { get; set; }

        /// <summary>
        /// The parameters OpenUICommand.CommandParam brought.
        /// </summary>
        public object[] ShowParams { get; set; }

        /// <summary>
        /// Shown again by going back (ShowParams is then empty; the data comes from StateKeepParam).
        /// </summary>
        public bool IsBackOpen { get; set; }

        /// <summary>
        /// State the screen keeps.
        /// </summary>
        public UIStateKeepParam StateKeepParam
        {
            get
            {
                if (_stateKeepParam == null)
                {
                    _stateKeepParam = new UIStateKeepParam();
                }
                return _stateKeepParam;
            }
        }

        protected override void Awake()
        {
            AutoInjectUI.Inject(this, this.transform);
            this.BindClick(this, true, new HashSet<object>());
            base.Awake();
        }

        private void Update()
        {
            this.UpdateView(Time.deltaTime);
        }

        protected override void OnDestroy()
        {
            Singleton<UIModel>.Instance.RemoveView(this);
            base.OnDestroy();
        }

        /// <summary>
        /// Called by OpenUICommand once opened, and when shown again.
        /// </summary>
        internal void Show()
        {
            this.InitAfterShow();
            this.AfterInitAfterShow();
        }

        /// <summary>
        /// Hides the view under a full-screen view opened over it; a full-screen view gets OnHide first.
        /// </summary>
        internal void Hide()
        {
            if (UIConfig.GetOpenType(this.UIName) == UIDefine.OpenType.FullScreen)
            {
                this.OnHide();
            }
            this.gameObject.SetActive(false);
        }

        protected virtual void InitAfterShow()
        {
        }

        protected virtual void AfterInitAfterShow()
        {
        }

        protected virtual void OnHide()
        {
        }

        /// <summary>
        /// Called every frame.
        /// </summary>
        protected virtual void UpdateView(float deltaTimeInSecond)
        {
        }

        /// <summary>
        /// Closes the screen: OnHide, then destroy.
        /// </summary>
        public void DestroyUI()
        {
            if (_isDestroyUI)
            {
                return;
            }
            _isDestroyUI = true;
            Singleton<UIModel>.Instance.RemoveView(this);
            this.OnHide();
            UnityEngine.Object.Destroy(this.gameObject);
        }

        /// <summary>
        /// Binds target's button fields to OnClickSignal: always the screen's own buttons,
        /// element views' (UIElementView) buttons only when they have no click handler yet.
        /// </summary>
        private void BindClick(object target, bool isView, HashSet<object> visited)
        {
            if (!visited.Add(target))
            {
                return;
            }
            Type type = target.GetType();
            while (type != null && type != typeof(UIView) && type != typeof(UIElementView) && type != typeof(object))
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(target);
                    if (value == null)
                    {
                        continue;
                    }
                    if (value is EventTriggerListener)
                    {
                        this.BindListener((EventTriggerListener)value, isView);
                    }
                    else if (value is EventTriggerListener[])
                    {
                        foreach (EventTriggerListener listener in (EventTriggerListener[])value)
                        {
                            this.BindListener(listener, isView);
                        }
                    }
                    else if (value is UIElementView)
                    {
                        this.BindClick(value, false, visited);
                    }
                    else if (value is UIElementView[])
                    {
                        foreach (UIElementView elementView in (UIElementView[])value)
                        {
                            if (elementView != null)
                            {
                                this.BindClick(elementView, false, visited);
                            }
                        }
                    }
                }
                type = type.BaseType;
            }
        }

        private void BindListener(EventTriggerListener listener, bool isView)
        {
            if (listener == null || (!isView && listener.OnClickDelegate != null))
            {
                return;
            }
            listener.OnClickDelegate = (GameObject go, UnityEngine.EventSystems.PointerEventData data) =>
            {
                _onClickSignal.Dispatch(listener);
            };
        }
    }
}
