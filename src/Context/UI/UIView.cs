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
    /// 界面基类。醒来时先按 [AutoUIInject] 填好字段，并把界面上的按钮（EventTriggerListener 字段，
    /// 包括按钮数组和子元素视图里没有自己处理点击的按钮）接到 OnClickSignal，再注册到上下文，
    /// 所以中介 OnRegister 时字段已经可用。
    /// </summary>
    public class UIView : View
    {
        private readonly Signal<EventTriggerListener> _onClickSignal = new Signal<EventTriggerListener>();
        private UIStateKeepParam _stateKeepParam;
        private bool _isDestroyUI;

        /// <summary>
        /// 界面上任意按钮被点击时派发，参数为被点击的按钮
        /// </summary>
        public Signal<EventTriggerListener> OnClickSignal
        {
            get { return _onClickSignal; }
        }

        public UIDefine.Name UIName { get; set; }

        /// <summary>
        /// 打开界面时 OpenUICommand.CommandParam 带来的参数
        /// </summary>
        public object[] ShowParams { get; set; }

        /// <summary>
        /// 是否是返回时重新打开（此时 ShowParams 为空，数据从 StateKeepParam 取）
        /// </summary>
        public bool IsBackOpen { get; set; }

        /// <summary>
        /// 界面保存的状态参数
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
        /// 打开后由 OpenUICommand 调用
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
        /// 每帧调用
        /// </summary>
        protected virtual void UpdateView(float deltaTimeInSecond)
        {
        }

        /// <summary>
        /// 关闭界面：OnHide 后销毁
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
        /// 把 target 的按钮字段接到 OnClickSignal。界面自己的按钮总是接上；
        /// 子元素视图（UIElementView）的按钮只接还没有点击处理的。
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
