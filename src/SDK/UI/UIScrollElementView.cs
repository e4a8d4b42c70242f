using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// Scroll list: InitUIWrapContent builds ElementCount() elements from the element prefab under the
    /// scroll content and calls OnInitializeElement(go, index) for each.
    /// </summary>
    public class UIScrollElementView : UIElementView
    {
        #region 字段

        /// <summary>
        /// List content (on a placeholder tree a UISmartScrollViewContent is added to the scroll view)
        /// </summary>
        public UIWrapContent UIWrapContent { get; private set; }

        #endregion

        #region 构造函数

        public UIScrollElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
        {
            UIWrapContent[] wrapContents = elementViewTransform.gameObject.GetComponentsInChildren<UIWrapContent>(true);
            if (wrapContents.Length > 0)
            {
                this.UIWrapContent = wrapContents[0];
            }
            else if (elementViewTransform.gameObject.IsPlaceholder)
            {
                this.UIWrapContent = elementViewTransform.gameObject.AddComponent<UISmartScrollViewContent>();
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Initializes the list; elementPrefabPath null = GetElementPrefabResourcePath(); isResetPosition
        /// false keeps the scroll position.
        /// </summary>
        public void InitUIWrapContent(string elementPrefabPath = null, bool isResetPosition = true)
        {
            if (this.UIWrapContent == null)
            {
                Debug.LogError("UIScrollElementView: no UIWrapContent under " + this.Transform.name);
                return;
            }
            GameObject prefab = Resources.Load<GameObject>(elementPrefabPath ?? this.GetElementPrefabResourcePath());
            this.UIWrapContent.Init(prefab, this.ElementCount(), this.OnInitializeElement, isResetPosition);
        }

        /// <summary>
        /// Re-initializes one element.
        /// </summary>
        public void Refresh(int elementIndex)
        {
            this.UIWrapContent.Refresh(elementIndex);
        }

        /// <summary>
        /// Scrolls so that element elementIndex + offset is at the top.
        /// </summary>
        public void SetScrollbarValue(int elementIndex, int offset)
        {
            this.UIWrapContent.SetScrollValue(elementIndex + offset);
        }

        /// <summary>
        /// 0 = top of the list, 1 = bottom.
        /// </summary>
        public float GetScrollbarValue()
        {
            return this.UIWrapContent.ScrollValue;
        }

        public virtual string GetElementPrefabResourcePath()
        {
            return null;
        }

        public virtual int ElementCount()
        {
            return 0;
        }

        public virtual void OnInitializeElement(GameObject go, int elementIndex)
        {
        }

        #endregion
    }
}
