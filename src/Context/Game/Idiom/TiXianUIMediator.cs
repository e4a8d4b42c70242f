/*
 * Connects the TiXian view to its handlers. On register it subscribes the shared click handler,
 * lets RefreshTiXianViewSignal trigger the view's full refresh, and maps the close, cash and
 * cash-record triggers to view methods. On remove it undoes both subscriptions and drops the
 * action table.
 */
using com.bribevex.SDK.UI;
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Idiom
{
    public class TiXianUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public TiXianUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            SignalManager.ViewSignalManager.RefreshTiXianViewSignal.AddListener(View.TiXianRefresh);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>()
            {
                { View.CloseBtn, () => View.CloseEvent() },
                { View.CashBtn, View.CashBtnEvent },
                { View.CashRecordBtn, View.CashRecordBtnEvent }
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            SignalManager.ViewSignalManager.RefreshTiXianViewSignal.RemoveListener(View.TiXianRefresh);
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
