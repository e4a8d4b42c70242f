/*
 * Feeds the cash-out amount list to a wrap-content scroll view and keeps a map from each list
 * index to the element view built for it. Init must run before the list builds, because
 * ElementCount and OnInitializeElement read the configs and the map it sets. The panel's Refresh
 * and CashOutRefresh go through that map, so they repaint only the affected elements instead of
 * the whole list.
 */
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK.UI;
using System.Collections.Generic;
using com.bribevex.Common;
using static com.bribevex.Context.Game.Idiom.BallPlayerInfo;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteCashOutScrollView : UIScrollElementView
    {
        List<PaymentConditionConfig> _configs;
        InviteCashOutUIView _view;
        Dictionary<int, InviteCashOutElementView> _elementViews;

        public InviteCashOutScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {

        }

        public void Init(InviteCashOutUIView view, List<PaymentConditionConfig> configs)
        {
            _view = view;
            _configs = configs;

            _elementViews = new Dictionary<int, InviteCashOutElementView>();

            // Seven or more configs give an elastic scroll; six or fewer clamp it.
            UIWrapContent.ScrollRect.movementType = _configs.Count > 6 ? ScrollRect.MovementType.Elastic : ScrollRect.MovementType.Clamped;
            InitUIWrapContent();
        }

        public void Refresh()
        {
            // Repaints only the newly selected and the previously selected element; both indices
            // must already be in the map.
            _elementViews[_view.SelectIndex].Refresh();
            _elementViews[_view.PreIndex].Refresh();
        }

        public void CashOutRefresh(int index)
        {
            _elementViews[index].RefreshTiXian();
        }

        public override string GetElementPrefabResourcePath()
        {
            return PathUtils.InviteCashOutElementViewResourcePath;
        }

        public override int ElementCount()
        {
            return _configs.Count;
        }

        public override void OnInitializeElement(GameObject go, int elementIndex)
        {
            if (null == go || elementIndex < 0 || elementIndex >= ElementCount())
            {
                return;
            }

            InviteCashOutElementView view = go.TouchAutoInjectUI<InviteCashOutElementView>();
            // Each index may be added only once per Init, because Dictionary.Add rejects a
            // duplicate key.
            _elementViews.Add(elementIndex, view);
            view.Refresh(_configs[elementIndex], elementIndex, _view);
        }
    }
}
