/*
 * Wires RedPacketTiXianUIView to its actions. The click signal goes to OnClick, and
 * IdiomMoneyRefreshSignal goes to View.SetMoney so the balance updates while the panel is open.
 * Quit closes the panel, TiXianJiLu requests the cash record, and TiXianBtn opens the cash tips
 * for the selected amount. The SelectMoney listener array passes the tapped index to
 * SelectMoneyEvent. OnRemove undoes both listeners and clears both dictionaries.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using UnityEngine;
using strange.extensions.context.api;
using com.bribevex.SDK.UI;
using com.bribevex.SDK.RedPacket;

namespace com.bribevex.Context.Game.Idiom
{
    public class RedPacketTiXianUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public RedPacketTiXianUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            // Must be matched by the RemoveListener in OnRemove; otherwise a hidden view would
            // still receive money updates.
            SignalManager.ViewSignalManager.IdiomMoneyRefreshSignal.AddListener(View.SetMoney);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
        {
            {
              View.Quit,
              () =>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                }
            },
            {
              View.TiXianJiLu,
              () =>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    RedPacketManager.Instance.RequestCashRecord(true);
                }
            },
            {
              View.TiXianBtn,
              () =>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    // Reads SelectMoneyNum at the moment of the click; after choosing index 2 it
                    // passes 300.
                    RedPacketManager.Instance.OpenCashTips(View.SelectMoneyNum);
                }
            },
        };

            // The int is the position of the tapped listener within View.SelectMoney.
            ArrayViewEventTriggerActions = new Dictionary<EventTriggerListener[], Action<int>>
        {
            {
              View.SelectMoney,
              (index) =>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.SelectMoneyEvent(index);
                }
            },
        };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.IdiomMoneyRefreshSignal.RemoveListener(View.SetMoney);
            ViewEventTriggerActions = null;
            ArrayViewEventTriggerActions = null;
        }
    }
}
