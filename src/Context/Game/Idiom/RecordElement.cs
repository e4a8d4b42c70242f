/*
 * Fills one slot of the payment-record page. It reads the page number from the owning record view
 * and the records from the model's paymentRecordData. Pages hold six records, and the slot index
 * arrives 1-based.
 */
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.Context;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;


namespace com.bribevex.Context.Game.Idiom
{
	public class RecordElement : AutoInjectUI
	{
		
		[AutoUIInject("Con")] public LinkImageText Con;
		[AutoUIInject("Time")] public LinkImageText Time;

		private RedPackRecordUIView redPackView;


		public void Refresh(RedPackRecordUIView _redPackView, int _index)
		{
			redPackView = _redPackView;
			// Page 2, slot 3 gives 3 + (2 − 1) × 6 = 9, which reads list entry 8.
			int recordNumber = _index + (redPackView.curYe - 1) * 6;
			// With 8 records, that slot 9 is hidden, so the last page shows only its remaining
			// rows.
			if(recordNumber > Singleton<IdiomModel>.Instance.paymentRecordData.Count)
			{
				GameObjectHelper.SetActiveSilent(gameObject, false);
				return;
			}
            else
			{
                GameObjectHelper.SetActiveSilent(gameObject, true);
            }

			Con.text = Singleton<IdiomModel>.Instance.paymentRecordData[recordNumber - 1].desc;
			Time.text = Singleton<IdiomModel>.Instance.paymentRecordData[recordNumber - 1].time;
		}

	}
}
