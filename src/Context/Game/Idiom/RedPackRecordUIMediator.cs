/*
 * Wires RedPackRecordUIView when the mediator registers. The close button calls CloseEvent, and
 * the previous and next buttons page through records. OnRemove unhooks the click signal and clears
 * the map.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Idiom
{
	public class RedPackRecordUIMediator : IdiomBaseUIMediator
	{
		[Inject]
		public RedPackRecordUIView View { get; set; }

		public override void OnRegister()
		{
			View.OnClickSignal.AddListener(OnClick);

			ViewEventTriggerActions = new Dictionary<SDK.UI.EventTriggerListener, System.Action>
			{
				{View.CloseBtn,() =>
					{
						View.CloseEvent();
					}
				},
				{View.PriorBtn,View.PriorBtnEvent},
				{View.NextBtn,View.NextBtnEvent},
			};

			base.OnRegister();
		}

		public override void OnRemove()
		{
			base.OnRemove();
			View.OnClickSignal.RemoveListener(OnClick);
			ViewEventTriggerActions = null;
		}

	}
}
