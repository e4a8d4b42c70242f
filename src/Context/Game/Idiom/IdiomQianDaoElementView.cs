/*
 * Shows one day cell of the sign-in grid in one of two looks: signed, where the whole cell is
 * greyed and the signed mark is shown, or not signed, where the grey is cleared and the mark is
 * hidden. Hide deactivates the cell's own GameObject.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomQianDaoElementView : UIElementView
    {
        #region 字段
        [AutoUIInject("imgSigned")]
        public Image imgSigned;

        #endregion

        #region 构造函数

        public IdiomQianDaoElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
        {
        }
        #endregion

        #region 对外方法
        /// <summary>
        /// 签到的状态
        /// </summary>
        public void SignedState()
        {
            // The whole cell is greyed before the mark is un-greyed, so the later call decides how
            // the mark looks whatever the first call did to it.
            RectTransformHelper.MakeGrey(RectTransform,true);
            GameObjectHelper.SetActiveSilent(imgSigned.gameObject, true);

            //signed图标不灰
            RectTransformHelper.MakeGrey(imgSigned.GetComponent<RectTransform>(),false);
        }
        /// <summary>
        /// 未签到的状态
        /// </summary>
        public void NotSignState()
        {
            // Clears the grey on the whole cell, which also undoes a cell that SignedState had
            // greyed before.
            RectTransformHelper.MakeGrey(RectTransform, false);
            GameObjectHelper.SetActiveSilent(imgSigned.gameObject, false);
        }

        public void Hide()
        {
            GameObjectHelper.SetActiveSilent(RectTransform.gameObject, false);
        }
        #endregion
    }
}
