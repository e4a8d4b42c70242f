/*
 * Shows one withdrawal tier in the TiXian list: its amount from the payment config, a progress bar
 * and percentage from the matching progress entry, and a cash button. Refresh takes a 1-based
 * index into IdiomModel.paymentConfigProgress and paymentProgressData. A click checks the player's
 * balance and the tier's progress; if both suffice, it records the tier id on the model and calls
 * SendWeChatCash.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class TiXianElement : AutoInjectUI
    {
        [AutoUIInject("HongBao/Money/Count")]
        public LinkImageText Money;
        [AutoUIInject("Slider/Progress")]
        public Transform Progress;
        [AutoUIInject("Slider/Percent")]
        public LinkImageText Percent;
        [AutoUIInject("CashBtn")]
        public EventTriggerListener CashBtn;
        [AutoUIInject("CashBtn/Selected")]
        public GameObject Selected;

        private TiXianUIView tixianView;
        private int index;
        /// <summary>
        /// curConfig and curProgress are set by Refresh and read by the click handler, so a click
        /// acts on the tier last shown.
        /// </summary>
        private BallPlayerInfo.PaymentConditionConfig curConfig;
        private BallPlayerInfo.PaymentProgressData curProgress;
        /// <summary>
        /// Cleared only by GetCurConfig, when no tier remains for this slot.
        /// </summary>
        private bool isShow = true;

        public void Refresh(TiXianUIView _tixianView, int _index)
        {
            tixianView = _tixianView;
            index = _index;

            // index is 1-based, because TiXianScrollRect passes dataIndex+1, and it must not
            // exceed the config count. A progress list shorter than index yields a fresh entry
            // with progress 0.
            curConfig = Singleton<IdiomModel>.Instance.paymentConfigProgress[index-1];
            if (index > Singleton<IdiomModel>.Instance.paymentProgressData.Count)
            {
                curProgress = new BallPlayerInfo.PaymentProgressData();
                curProgress.progress = 0;
            }
            else
            {
                curProgress = Singleton<IdiomModel>.Instance.paymentProgressData[index - 1];
            }

            // platformMoney is divided by 100 for display, so 150 shows as 1.5 followed by the
            // yuan sign.
            Money.text = string.Format("{0}元", (curConfig.platformMoney / 100f).ToString());
            // Progress runs from 0 to 10000. A value of 5000 gives a bar 157.5 wide out of 315 and
            // shows 50%; 3333 shows 33.33%.
            Progress.GetComponent<RectTransform>().sizeDelta = new Vector2(315f * (curProgress.progress / 10000f), 30f);
            Percent.text = string.Format("{0}%", (curProgress.progress / 100f).ToString("0.##"));
            // Selected stays active until progress reaches 10000.
            if (curProgress.progress < 10000)
            {
                Selected.SetActiveSilent(true);
            }
            else
            {
                Selected.SetActiveSilent(false);
            }

            CashBtn.OnClickDelegate = (go, data) =>
            {
                CashBtnEvent();
            };
        }

        private void CashBtnEvent()
        {
            // Balance is checked before progress, so a player short on both sees only the balance
            // prompt.
            if (RedPacketManager.Instance.playerMoney < curConfig.platformMoney / 100f)
            {
                Context.UI.UISignalManager.Instance.ShowPromptSignal.Dispatch("金额不足");
                return;
            }
            if (curProgress.progress < 10000)
            {
                Context.UI.UISignalManager.Instance.ShowPromptSignal.Dispatch("提现进度不足");
                return;
            }

            // The model keeps the id of the tier whose cash request is being sent.
            Singleton<IdiomModel>.Instance.curTiXianChargeID = curConfig.id;
            MessageManager.Instance.SendWeChatCash(curConfig.id, false);
        }

        /// <summary>
        /// Returns the config for this slot after skipping finished tiers. count counts progress
        /// entries at 10000 or more for which IsHaveTiXian holds, and the slot shifts by that many.
        /// Index 1 with two such entries returns config 3. Past the end of the config list it
        /// returns null and clears isShow; with no progress data it returns config index-1
        /// directly.
        /// </summary>
        private BallPlayerInfo.PaymentConditionConfig GetCurConfig()
        {
            isShow = true;
            if (Singleton<IdiomModel>.Instance.paymentProgressData.Count == 0)
            {
                return Singleton<IdiomModel>.Instance.paymentConfigProgress[index-1];
            }
            int count = 0;
            for(int i = 0; i < Singleton<IdiomModel>.Instance.paymentProgressData.Count; i++)
            {
                if (Singleton<IdiomModel>.Instance.paymentProgressData[i].progress >= 10000 && Singleton<IdiomModel>.Instance.IsHaveTiXian(Singleton<IdiomModel>.Instance.paymentProgressData[i].paymentId))
                {
                    count++;
                }
            }
            if (index + count > Singleton<IdiomModel>.Instance.paymentConfigProgress.Count)
            {
                isShow = false;
                return null;
            }
            return Singleton<IdiomModel>.Instance.paymentConfigProgress[index + count -1];
        }

        /// <summary>
        /// Uses the same skip count as GetCurConfig. When the progress list is too short, it
        /// returns a zero-progress entry with isOn false and paymentId set to the shifted index.
        /// </summary>
        private BallPlayerInfo.PaymentProgressData GetCurProgress()
        {
            int count = 0;
            for (int i = 0; i < Singleton<IdiomModel>.Instance.paymentProgressData.Count; i++)
            {
                if (Singleton<IdiomModel>.Instance.paymentProgressData[i].progress >= 10000 && Singleton<IdiomModel>.Instance.IsHaveTiXian(Singleton<IdiomModel>.Instance.paymentProgressData[i].paymentId))
                {
                    count++;
                }
            }

            if (Singleton<IdiomModel>.Instance.paymentProgressData.Count < index + count)
            {
                return new BallPlayerInfo.PaymentProgressData()
                {
                    isOn = false,
                    paymentId = index + count,
                    progress = 0
                };
            }

            return Singleton<IdiomModel>.Instance.paymentProgressData[index + count - 1];
        }
    }
}
