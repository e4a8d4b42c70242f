using UnityEngine;
using strange.extensions.context.api;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using com.bribevex.Context.Game;
using strange.extensions.signal.impl;
using com.bribevex.Common;
using UnityEngine.UI;
using com.bribevex.ChannelSDK;
using com.bribevex.SDK.RedPacket;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Shows the current balance and four withdrawal amounts. SelectMoneyEvent maps an index to an
    /// amount and highlights the matching tile. Each show resets the selection to index 0, reloads
    /// the native ad if one is showing, sets the balance from RedPacketManager.playerMoney and
    /// loads a banner; OnHide removes the banner.
    /// </summary>
    public class RedPacketTiXianUIView : IdiomBaseUIView
    {
        /// <summary>
        /// Index-aligned with Moneys and SelectMoney; index 2 maps to 300.
        /// </summary>
        int[] _moneys = new int[] { 150, 200, 300, 500 };

        /// <summary>
        /// 选择的金额
        /// </summary>
        public int SelectMoneyNum = 150;


        /// <summary>
        /// 退出按钮
        /// </summary>
        [AutoUIInject("Panel/Back")]
        public EventTriggerListener Quit;

        /// <summary>
        /// 提现按钮
        /// </summary>
        [AutoUIInject("Panel/TiXianPanel/TiXianBtn")]
        public EventTriggerListener TiXianBtn;

        /// <summary>
        /// 提现记录
        /// </summary>
        [AutoUIInject("Panel/CurMoney/TiXian")]
        public EventTriggerListener TiXianJiLu;

        /// <summary>
        /// 当前金额
        /// </summary>
        [AutoUIInject("Panel/CurMoney/Money")]
        public Text Money;


        /// <summary>
        /// 提现金额
        /// </summary>
        [AutoUIInject("Panel/TiXianPanel/Moneys/Money?", 0, 4)]
        public RedPacketTiXianMoney[] Moneys;

        /// <summary>
        /// 选择的金额
        /// </summary>
        [AutoUIInject("Panel/TiXianPanel/Moneys/Money?", 0, 4)]
        public EventTriggerListener[] SelectMoney;



        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            SelectMoneyEvent(0);
            // The native ad is cleared and reloaded only when IdiomSDKManager.isShowNative is set.
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }

            SetMoney(RedPacketManager.Instance.playerMoney);
            IdiomSDKManager.loadBannerAd();
        }


        public void SetMoney(float money)
        {
            Money.text = ManagerMediator.TextDict.GetString(TextDictType.CurMoney, money);
        }

        /// <summary>
        /// index must be 0 to 3 to be valid for _moneys. Only the tile at that index is refreshed
        /// as selected.
        /// </summary>
        public void SelectMoneyEvent(int index)
        {
            SelectMoneyNum = _moneys[index];
            for (int i = 0; i < Moneys.Length; i++)
            {
                Moneys[i].Refresh(i == index);
            }
        }


        protected override void OnHide()
        {
            base.OnHide();
            IdiomSDKManager.removeBannerAd();
        }
    }
}
