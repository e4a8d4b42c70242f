/*
 * Pages through payment records six at a time in a popup. Init resets to page 1 and works out the
 * page count from the model's records. The previous and next buttons move one page within bounds,
 * update the "current/total" label and refresh the scroll list. Each row reads curYe back from
 * this view.
 */
using UnityEngine;
using DG.Tweening;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;

namespace com.bribevex.Context.Game.Idiom
{
	public class RedPackRecordUIView : IdiomBaseUIView
	{
        [AutoUIInject("Bg/CloseBtn")] public SDK.UI.EventTriggerListener CloseBtn;
        [AutoUIInject("Bg")] public Transform Content;

		[AutoUIInject("Bg/Center/ScrollRect")] public RecordScrollView RecordScrollRect;

		[AutoUIInject("Bg/PirorBtn")] public SDK.UI.EventTriggerListener PriorBtn;
		[AutoUIInject("Bg/NextBtn")] public SDK.UI.EventTriggerListener NextBtn;
		[AutoUIInject("Bg/YeBg/Text")] public SDK.UI.LinkImageText YeText;
		/// <summary>
		/// Public because RecordElement reads it to offset its record index.
		/// </summary>
		public int curYe = 1;
		private int allYe;


		protected override void InitAfterShow()
		{
			base.InitAfterShow();
            Content.localScale = Vector3.zero;
            Content.DOScale(1, 0.3f);
			Init(); 
		}

		private void Init()
		{
			curYe = 1;
			// The page count is rounded up and never below 1: 0 records gives 1 page and 13
			// records gives 3. The count is taken once per show, so records added while open are
			// not counted.
			allYe = Mathf.Max(1,(int)Mathf.Ceil (Singleton<IdiomModel> .Instance.paymentRecordData.Count / 6.0f));
			YeText.text = string.Format("{0}/{1}",curYe,allYe);
			RecordScrollRect.Refresh (this);

		}


		public void PriorBtnEvent(){
			// At the first page a prompt is shown instead of paging. The next button does the same
			// at the last page.
			if (curYe <= 1) {
				Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch ("已到最前页");
				return;
			}
			curYe -= 1;
			YeText.text = string.Format ("{0}/{1}", curYe, allYe);
			// Refreshing after the page change makes every slot recompute its record from the new
			// curYe.
			RecordScrollRect.Refresh (this);
		}

		public void NextBtnEvent(){
			if (curYe >= allYe) {
				Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch ("已到最后页");
				return;
			}
			curYe += 1;
			YeText.text = string.Format ("{0}/{1}", curYe, allYe);
			RecordScrollRect.Refresh (this);
		}

		
		public void CloseEvent(){
			ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
			Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
		}

		
	}
}
