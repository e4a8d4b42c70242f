using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// Child element of a view (not a component): wraps a child transform of a view. Construction fills its
    /// [AutoUIInject] fields from that transform, sets the click delegate (if any) on the
    /// transform's EventTriggerListener, then calls OnRegister.
    /// </summary>
    public class UIElementView
    {
        #region 字段

        public Transform Transform { get; private set; }

        public RectTransform RectTransform { get; private set; }

        #endregion

        #region 构造函数

        public UIElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
        {
            this.Transform = elementViewTransform;
            this.RectTransform = elementViewTransform as RectTransform;
            AutoInjectUI.Inject(this, elementViewTransform);
            if (onClickDelegate != null)
            {
                EventTriggerListener listener = elementViewTransform.GetComponent<EventTriggerListener>();
                if (listener == null)
                {
                    listener = elementViewTransform.gameObject.AddComponent<EventTriggerListener>();
                }
                listener.OnClickDelegate = onClickDelegate;
            }
            this.OnRegister();
        }

        #endregion

        #region 方法

        public virtual void OnRegister()
        {
        }

        #endregion
    }
}
