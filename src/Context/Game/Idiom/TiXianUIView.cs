/*
 * Runs the TiXian withdrawal screen. On show it removes the banner ad, scales the panel up from
 * zero and refreshes. TiXianRefresh redraws the balance bar and rebuilds the tier list, and the
 * mediator's refresh signal can trigger it again. While open it calls cleanNative every frame; on
 * hide it reloads the native ad and shows it only if the fill-in-the-blank success screen is
 * active.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class TiXianUIView : IdiomBaseUIView
    {
        [AutoUIInject("Bg/CloseBtn")]
        public EventTriggerListener CloseBtn;
        [AutoUIInject("Bg")]
        public Transform Content;

        [AutoUIInject("Bg/CenterCon/BottomContent/ScrollRect")]
        public TiXianScrollRect TiXianScrollRect;

        [AutoUIInject("Bg/TopContent/Content/CurYuE/Num")]
        public LinkImageText CurMoney;
        [AutoUIInject("Bg/TopContent/Content/CashBtn")]
        public EventTriggerListener CashBtn;
        [AutoUIInject("Bg/TopContent/Content/CashRecordBtn")]
        public EventTriggerListener CashRecordBtn;
        [AutoUIInject("Bg/TopContent/Content/Slider/Progress")]
        public Transform Progress;
        [AutoUIInject("Bg/TopContent/Content/Slider/Percent")]
        public LinkImageText Percent;
        [AutoUIInject("Bg/TopContent/Content/CashBtn/Selected")]
        public GameObject Selected;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            IdiomSDKManager.removeBannerAd();
            Content.localScale = Vector3.zero;
            // DOScale grows the panel from zero to full size over 0.3 seconds.
            Content.DOScale(1f, 0.3f);
            Init();
        }

        private void Init()
        {
            TiXianRefresh();
        }


        /// <summary>
        /// Unity calls this every frame while the object is active.
        /// </summary>
        private void Update()
        {
            IdiomSDKManager.cleanNative();
        }

        public void TiXianRefresh()
        {
            RefreshMoneyAndProgress();
            RefreshTiXianInfo();
        }

        public void RefreshMoneyAndProgress()
        {
            CurMoney.text = RedPacketManager.Instance.playerMoney.ToString("0.##");
            // The balance is measured against 300: a balance of 150 gives a bar 157.5 wide out of
            // 315 and shows 50%.
            Progress.GetComponent<RectTransform>().sizeDelta = new Vector2(315f * (RedPacketManager.Instance.playerMoney / 300f), 30f);
            Percent.text = string.Format("{0}%", (RedPacketManager.Instance.playerMoney / 3f).ToString("0.##"));
            if (RedPacketManager.Instance.playerMoney < 300)
            {
                Selected.SetActive(true);
            }
            else
            {
                Selected.SetActive(false);
            }
        }

        public void RefreshTiXianInfo()
        {
            TiXianScrollRect.Refresh(this);
        }

        /// <summary>
        /// Only shows a prompt either way: below 300 the insufficient-balance one, otherwise the
        /// under-review one. No request is sent from here.
        /// </summary>
        public void CashBtnEvent()
        {
            if (RedPacketManager.Instance.playerMoney < 300)
            {
                Context.UI.UISignalManager.Instance.ShowPromptSignal.Dispatch("金额不足");
            }
            else
            {
                Context.UI.UISignalManager.Instance.ShowPromptSignal.Dispatch("提现审核中");
            }
        }

        public void CashRecordBtnEvent()
        {
            // Sends the payment-record request through MessageManager.
            MessageManager.Instance.SendGetPaymentRecord();
        }

        public void CloseEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            Context.UI.UISignalManager.Instance.CloseUISignal.Dispatch(UIName);
        }

        protected override void OnHide()
        {
            base.OnHide();
            IdiomSDKManager.loadNative();
            // Model.ShowNative runs only while that success UI is still open.
            if (UIModel.Instance.IsUIActive(UIDefine.Name.IdiomFillInTheBlankSuccess))
            {
                Model.ShowNative(300);
            }
        }
    }
}
