/*
 * Scroll list for the record popup with a fixed six slots. Refresh stores the owning view and
 * rebuilds the wrapped content. Each slot then hands its 1-based position to a RecordElement,
 * which works out which record to show from the view's current page.
 */
using UnityEngine;

using DG.Tweening;

using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Idiom
{
	public class RecordScrollView : UIScrollElementView
	{
		private RedPackRecordUIView redPackView;

		public RecordScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
		{
		}

		public void Refresh(RedPackRecordUIView _redPackView)
		{
            redPackView = _redPackView;

			InitUIWrapContent();
		}

		public override string GetElementPrefabResourcePath()
		{
			return PathUtils.RecordElementPath;
		}

		public override int ElementCount()
		{
			// Six slots here must match the six-per-page arithmetic in RecordElement and
			// RedPackRecordUIView.
			return 6;
		}

		public override void OnInitializeElement(GameObject go, int dataIndex)
		{
			base.OnInitializeElement(go, dataIndex);

			// dataIndex + 1 turns the 0-based slot into the 1-based index that RecordElement
			// expects.
			go.TouchAutoInjectUI<RecordElement>().Refresh(redPackView, dataIndex + 1);
		}

	}
}
