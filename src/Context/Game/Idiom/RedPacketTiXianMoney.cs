/*
 * One selectable amount tile in the withdrawal panel. Refresh(true) shows the Select overlay with
 * white amount text, and Refresh(false) hides the overlay and turns the text orange.
 * RedPacketTiXianUIView refreshes every tile on each selection, so only the chosen index stays
 * highlighted.
 */
using UnityEngine;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.UI;
using com.bribevex.Common;
using DG.Tweening;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK;
using com.bribevex.ChannelSDK;

namespace com.bribevex.Context.Game.Idiom
{
    public class RedPacketTiXianMoney : UIElementView
    {
        /// <summary>
        /// 选择的UI
        /// </summary>
        [AutoUIInject("Select")]
        public GameObject Select;

        /// <summary>
        /// 提现金额
        /// </summary>
        [AutoUIInject("TiXianJinE")]
        public Text TiXianJinE;

        public RedPacketTiXianMoney(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public void Refresh(bool isSelect)
        {
            this.Select.SetActiveSilent(isSelect);
            TiXianJinE.color = isSelect ? StringUtils.ColorWhite : StringUtils.ColorOrange;
        }
    }
}
