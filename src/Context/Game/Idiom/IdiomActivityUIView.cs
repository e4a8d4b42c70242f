/*
 * Holds the activity panel's widgets and the three actions that open its sub-panels through the
 * shared open-UI signal. When shown, it marks the activity as opened in the model and uses the
 * player level to gate one entry. The same level check sets the WeiKaiQi marker and blocks
 * IdiomTiaoZhanEvent, so the marker is visible exactly when that press does nothing.
 * IdiomDianGuEvent and XiuLianEvent open their panels with no extra parameters.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomActivityUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public SDK.UI.EventTriggerListener Quit;

        [AutoUIInject("Panel/Idiom")]
        public SDK.UI.EventTriggerListener IdiomDianGu;

        [AutoUIInject("Panel/Content/XiuLian")]
        public SDK.UI.EventTriggerListener XiuLian;

        [AutoUIInject("Panel/Content/TiaoZhan")]
        public SDK.UI.EventTriggerListener TiaoZhan;

        [AutoUIInject("Panel/Content/TiaoZhan/WeiKaiQi")]
        public GameObject WeiKaiQi;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Model.IdiomActivity.IsActivityBackOpen = true;
            // Level 17 shows the marker; level 18 hides it.
            GameObjectHelper.SetActiveSilent(WeiKaiQi, Model.Level <= 17);
        }

        public void IdiomDianGuEvent()
        {
            var param = new OpenUICommand.CommandParam();
            param.UIName = UIDefine.Name.IdiomDianGu;
            UISignalManager.Instance.OpenUISignal.Dispatch(param);
        }

        public void IdiomTiaoZhanEvent()
        {
            // This is the same bound as in InitAfterShow: at level 17 the method returns without
            // opening anything, and at level 18 it opens the panel.
            if (Model.Level <= 17)
            {
                return;
            }

            var param = new OpenUICommand.CommandParam();
            param.UIName = UIDefine.Name.IdiomTiaoZhan;
            UISignalManager.Instance.OpenUISignal.Dispatch(param);
        }

        public void XiuLianEvent()
        {
            var param = new OpenUICommand.CommandParam();
            param.UIName = UIDefine.Name.IdiomXiuLian;
            UISignalManager.Instance.OpenUISignal.Dispatch(param);
        }

        private void Test()
        {
            int type = 4;
            var temp = ManagerMediator.DataManager.GetTableData<TableTemplateTiaoZhan>(type);
            if (null == temp)
            {
                return;
            }
            TableTemplateDianGuWord wordTemplate = null;
            if (temp.ItemId == IdiomActivity.IdiomDianGuWordItemId)
            {
                wordTemplate = Model.IdiomActivity.GetIdiomDianGuWord();
            }
            int randomIndex = -1;
            if (wordTemplate != null)
            {
                // Integer Random.Range excludes the upper bound, so for a four-character idiom the
                // index is 0 to 3.
                randomIndex = UnityEngine.Random.Range(0, wordTemplate.Idiom.Length);
                Model.IdiomActivity.SetIdiomDianGuDictionary(wordTemplate, randomIndex);
            }
            var param = new OpenUICommand.CommandParam();
            param.UIName = UIDefine.Name.IdiomGetSomethingSuccess;
            // The fourth parameter is the chosen character as text, or null when no word template
            // was picked and randomIndex is still -1.
            param.ShowParams = new object[] { temp.ItemId, temp.Count, -1, randomIndex == -1 ? null : wordTemplate.Idiom[randomIndex].ToString() };
            UISignalManager.Instance.OpenUISignal.Dispatch(param);
        }
    }
}
