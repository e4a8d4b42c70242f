/*
 * Feeds the TiXian withdrawal list with one row per payment config in IdiomModel. Each row is
 * built as a TiXianElement and refreshed with the owning view and a 1-based tier index.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class TiXianScrollRect : UIScrollElementView
    {
        public TiXianScrollRect(Transform elementViewTransform,
            EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
        { }

        private TiXianUIView tixianUIView;

        public void Refresh(TiXianUIView _tixianUIView)
        {
            // The view is stored before InitUIWrapContent, so elements initialized from then on
            // receive it.
            tixianUIView = _tixianUIView;
            InitUIWrapContent();
        }

        public override string GetElementPrefabResourcePath()
        {
            return PathUtils.TiXianElementPath;
        }

        public override int ElementCount()
        {
            return Singleton<IdiomModel>.Instance.paymentConfigProgress.Count;
        }

        public override void OnInitializeElement(GameObject go, int dataIndex)
        {
            // The base runs first, then the row gets dataIndex+1 to match TiXianElement's 1-based
            // lookups.
            base.OnInitializeElement(go, dataIndex);
            var tixianElement = AutoInjectUI.TouchAutoInjectUI<TiXianElement>(go);
            tixianElement.Refresh(tixianUIView, dataIndex+1);
        }
    }
}
