/*
 * Recycling scroll list of the idioms on the fill-in-the-blank success screen. Init stores the
 * owning view and the IdiomData, builds the wrap content and sets the scroll position. The base
 * then sizes the list from ElementCount and calls OnInitializeElement for each slot it fills,
 * which binds an IdiomElementView to that index.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using ManagerMediator = com.bribevex.Common.ManagerMediator;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomScrollView : UIScrollElementView
    {
        #region 字段

        private IdiomData _idiomData;
        private IdiomFillInTheBlankSuccessUIView _view;

        #endregion

        #region 构造函数

        public IdiomScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
        {
        }

        #endregion

        #region 方法

        #region 继承

        public void Init(IdiomFillInTheBlankSuccessUIView view, IdiomData idiomData, int scrollbarValue = 0)
        {
            // _view and _idiomData are stored before the wrap content is built, because
            // ElementCount and OnInitializeElement read them.
            this._view = view;
            this._idiomData = idiomData;
            InitUIWrapContent();
            SetScrollbarValue(scrollbarValue, 0);
        }

        public override string GetElementPrefabResourcePath()
        {
            return PathUtils.IdiomElementViewResourcePath;
        }

        /// <summary>
        /// 长度是可能会变动的
        /// </summary>
        public override int ElementCount()
        {
            // The count is read live from the data, so it follows any change in the Idioms list.
            return _idiomData.Idioms.Count;
        }

        public override void OnInitializeElement(GameObject go, int elementIndex)
        {
            // Fetches the injected IdiomElementView on the slot object and refreshes it for
            // elementIndex against the shared view and data.
            AutoInjectUI.TouchAutoInjectUI<IdiomElementView>(go).Refresh(_view, elementIndex, this._idiomData);
        }

        #endregion

        #endregion
    }
}
