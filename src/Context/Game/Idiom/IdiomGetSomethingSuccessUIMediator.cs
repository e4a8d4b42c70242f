/*
 * Handles the single Ok button of the item-received popup. Pressing it closes the popup along with
 * any open IdiomXunXian helper panels and IdiomXiuLian helper panels, and asks an open
 * IdiomXiuLian panel to rebuild. It then runs at most one pending follow-up, chosen from flags on
 * Model.IdiomActivity. The click listener and the trigger-to-action map are set up in OnRegister
 * and released in OnRemove.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using com.bribevex.SDK.Audio;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomGetSomethingSuccessUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomGetSomethingSuccessUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>()
            {
                { View.Ok, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        // Each helper panel below gets a close signal only when UIModel reports it
                        // active.
                        if(UIModel.IsUIActive(UIDefine.Name.IdiomXunXian))
                        {
                            UISignalManager.CloseUISignal.Dispatch(UIDefine.Name.IdiomXunXian);
                        }
                        if(UIModel.IsUIActive(UIDefine.Name.IdiomXiuLianExplain))
                        {
                            UISignalManager.CloseUISignal.Dispatch(UIDefine.Name.IdiomXiuLianExplain);
                        }
                        if(UIModel.IsUIActive(UIDefine.Name.IdiomXiuLianCloseTiShi))
                        {
                            UISignalManager.CloseUISignal.Dispatch(UIDefine.Name.IdiomXiuLianCloseTiShi);
                        }
                        if(UIModel.IsUIActive(UIDefine.Name.IdiomXiuLian))
                        {
                            // IdiomXiuLian is not closed; it only receives a signal to rebuild its
                            // panel.
                            SignalManager.ViewSignalManager.IdiomXiuLianInitPanel.Dispatch();
                        }
                        //免费开宝箱
                        if(Model.IdiomActivity.IsHaveBox)
                        {
                            // Each flag is cleared before its follow-up is dispatched, so a second
                            // Ok press does not repeat it. Because this is an if/else-if, when
                            // IsHaveBox and IsGetWord are both true only the box path runs, and
                            // IsGetWord stays set for a later press.
                            Model.IdiomActivity.IsHaveBox = false;
                            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessGetWordSignal.Dispatch();
                        }
                        else if(Model.IdiomActivity.IsGetWord)
                        {
                            LogManager.LogWarning("SHOWNATIVE");
                            Model.IdiomActivity.IsGetWord=false;
                            Model.ShowNative(300);
                        }
                    }
                }
             };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }

    }
}
