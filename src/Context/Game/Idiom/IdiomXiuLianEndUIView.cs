using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Time-up notice of the cultivation quiz. ShowParams: 0 the open IdiomXiuLianUIView (unused here),
    /// which has already spent the round (level advanced, used time reset) before opening this.
    /// </summary>
    public class IdiomXiuLianEndUIView : IdiomBaseUIView
    {
        #region 字段

        [AutoUIInject("Panel/Times")]
        public Text Times;//Times left
        [AutoUIInject("Panel/Ok")]
        public EventTriggerListener Ok;

        #endregion

        #region 方法

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            LanguageManager.SetText(Times, ManagerMediator.TextDict.GetString(TextDictType.IdiomXiuLianTimes, 3 - Model.IdiomActivity.XiuLianTimes));
        }

        /// <summary>
        /// Closes the notice and rebuilds the quiz panel for the next attempt (or the no-times panel).
        /// </summary>
        public void OkEvent()
        {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.IdiomXiuLian))
            {
                SignalManager.ViewSignalManager.IdiomXiuLianInitPanel.Dispatch();
            }
        }

        #endregion
    }
}
