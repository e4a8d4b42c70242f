/*
 * Runs the cash-out panel. It shows the relationLegalMoney balance, holds which amount is
 * selected, and checks a cash-out request before sending it. On show it loads the amount configs
 * and hands them to the scroll view, whose elements read and write SelectIndex and PreIndex here.
 * A request is refused with a prompt when the balance is short or the amount's id is already in
 * relationPaymentList. Otherwise the selected index is saved on the model and the request is sent.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteCashOutUIView : PromoteBaseUIView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Quit;
        [AutoUIInject("Panel/CashOutRecord")] public EventTriggerListener CashOutRecord;
        [AutoUIInject("Panel/CashOutBtn")] public EventTriggerListener CashOutBtn;
        [AutoUIInject("Panel/CashOut/Money/Value")] public Text Money;
        [AutoUIInject("Panel/CashOut/ScrollView")] public InviteCashOutScrollView ScrollView;


        private List<BallPlayerInfo.PaymentConditionConfig> _configs;
        /// <summary>
        /// Both start at 0, so the first element is drawn as selected until the player taps
        /// another.
        /// </summary>
        public int SelectIndex;
        public int PreIndex;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            _configs = Singleton<PromoteModel>.Instance.GetPaymentConditionConfig();
            ScrollView.Init(this, _configs);
            RefreshMoney();
        }

        public void RefreshMoney(bool isRefreshCashOut = false)
        {
            // The balance is in hundredths and is shown to two places, so 1234 reads 12.34.
            Money.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, (Model.PromoteInfo.relationLegalMoney / 100f).ToString("f2"));

            if (isRefreshCashOut)
            {
                // Only the selected element has its YiTiXian marker redrawn.
                ScrollView.CashOutRefresh(SelectIndex);
            }
        }

        public void Refresh()
        {
            ScrollView.Refresh();
        }

        public void CashOutEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Both sides are in hundredths. A balance of 500 against a platformMoney of 1000
            // compares 5 with 10, and the shortfall prompt is shown.
            if (Model.PromoteInfo.relationLegalMoney / 100f < _configs[SelectIndex].platformMoney / 100f)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.InviteMoneyBuZu));
                return;
            }

            if (Singleton<PromoteModel>.Instance.PromoteInfo.intListData.relationPaymentList.Contains(_configs[SelectIndex].id))
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.InviteCashOutMingRi));
                return;
            }

            // The index is stored on the model before the request is sent.
            Model.CashOutIndex = SelectIndex;
            MessageManager.Instance.SendWeChatCash(_configs[SelectIndex].id, true);
        }
    }
}
