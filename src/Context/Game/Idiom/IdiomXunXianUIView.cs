using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Seek an immortal friend (寻仙), opened by the home screen's Promote when the next growth row is
    /// TANKE_CARD. One draw per opening; the result shows in IdiomGetSomethingSuccess, whose Ok also
    /// closes this screen.
    /// </summary>
    public class IdiomXunXianUIView : IdiomBaseUIView
    {
        #region 字段

        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Cancel;
        [AutoUIInject("Panel/XunXian")]
        public EventTriggerListener XunXian;//Seek an immortal

        private bool _isDone;

        #endregion

        #region 方法

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            _isDone = false;
        }

        /// <summary>
        /// Draws a ChouXianYou row (this counts one XunXian, saved at once). Item 6 is a companion:
        /// a not yet owned one is picked and added by the popup. The table has no count column, so a
        /// draw gives one. While companions remain, a companion id also goes with other items: it marks
        /// the popup as a XunXian result (its title) and is not added for them.
        /// </summary>
        public void XunXianEvent()
        {
            if (_isDone)
            {
                return;
            }
            _isDone = true;
            int templateId = Model.GetChouXianYouTemplateId();
            Model.SaveData();
            TableTemplateChouXianYou tableRow = ManagerMediator.DataManager.GetTableData<TableTemplateChouXianYou>(templateId);
            if (tableRow == null)
            {
                LogManager.LogError("XunXian no ChouXianYou row:", templateId);
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                return;
            }
            int godFriendId = Model.CanChouXianYouTemplateIds().Count > 0 ? Model.GetGodFriendId() : -1;
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                ShowParams = new object[] { tableRow.ItemId, 1, godFriendId }
            });
        }

        #endregion
    }
}
