/*
 * Wires GetHongBaoUIView when the mediator registers: the view's click signal goes to the shared
 * OnClick handler, and a map routes both close controls to CloseEvent and the goto button to
 * GotoBtnEvent. OnRemove unhooks the signal and drops the map.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Idiom
{
	public class GetHongBaoUIMediator : IdiomBaseUIMediator
	{
		[Inject]
		public GetHongBaoUIView View { get; set; }

		public override void OnRegister()
		{
			View.OnClickSignal.AddListener(OnClick);

			ViewEventTriggerActions = new Dictionary<SDK.UI.EventTriggerListener, System.Action>
			{
				{View.CloseBtn,View.CloseEvent},
				{View.Close,View.CloseEvent},
				{View.GotoBtn,View.GotoBtnEvent},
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
