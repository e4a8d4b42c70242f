/*
 * Mediator for the cash-out view. On register it subscribes the view to its click signal and to
 * the InviteCashOutRefreshMoney signal, and maps the quit, record and cash-out triggers to actions
 * before the base registration runs. On remove it undoes the same subscriptions. The record button
 * only sends a request; the record view is opened later by PromoteMessage when the reply arrives.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.Promote;
using com.bribevex.Context.UI;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteCashOutUIMediator : PromoteBaseUIMediator
    {
        [Inject]
        public InviteCashOutUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            SignalManager.ViewSignalManager.InviteCashOutRefreshMoney.AddListener(View.RefreshMoney);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Quit, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                            UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        } },
                { View.CashOutRecord, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            Singleton<PromoteMessage>.Instance.SendRelateLegalMoneyRecord();
                        } },
                { View.CashOutBtn, ()=>
                        {
                            View.CashOutEvent();
                        } }
            };
            base.OnRegister();
        }
        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.InviteCashOutRefreshMoney.RemoveListener(View.RefreshMoney);
            // Cleared after the base removal so the stored closures, which reach the view through
            // this mediator, are no longer held.
            ViewEventTriggerActions = null;
        }

    }
}
