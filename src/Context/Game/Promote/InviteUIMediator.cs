/*
 * Connects the invite screen's buttons to actions. OnRegister subscribes the view's click signal
 * and the shared RefreshMoney signal, then fills ViewEventTriggerActions with one action per
 * button, and only after that calls base.OnRegister. OnRemove undoes both subscriptions after
 * base.OnRemove and clears the map. Most actions play a sound, then either send a request or open
 * another UI.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteUIMediator : PromoteBaseUIMediator
    {
        [Inject] public InviteUIView View { get; set; }

        public override void OnRegister(){
            View.OnClickSignal.AddListener(OnClick);
            // The view's RefreshMoney is bound directly, so any dispatch of this signal redraws
            // the balance while this mediator is registered. It must be removed in OnRemove with
            // the same delegate.
            SignalManager.ViewSignalManager.RefreshMoney.AddListener(View.RefreshMoney);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>{
                {View.Quit, () => {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                }},
                {View.ShiFu, () => View.OpenFriendsInfoEvent(FriendsType.ShiFu)},
                {View.GongXianJiLu, () => {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    Singleton<PromoteMessage>.Instance.SendRelateLegalMoneyDayRecord();
                }},
                {View.GuiZeShuoMing, () => {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam{UIName = UIDefine.Name.InviteGuiZeShuoMing});
                }},
                {View.ZhaoMuHaoYou, () => {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    // If the friend task configs are already in the model, this goes straight to
                    // the user relation request for the ZhaoMuHaoYou UI. Otherwise it sets
                    // IsGetTaskConfig and first asks for the "TaskRelation"/"Friend" payment
                    // conditions.
                    if (Model.GetTaskFriendConfig().Count > 0) {
                        Model.SendUserRelateInfoMessage(UIDefine.Name.InviteZhaoMuHaoYou);
                        return;
                    }
                    Model.IsGetTaskConfig = true;
                    MessageManager.Instance.SendPaymentCondition("TaskRelation", "Friend");
                }},
                {View.YiJianLingQu, () => {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    Singleton<PromoteMessage>.Instance.SendRelateLegalMoney();
                }},
                {View.YaoQing, () => {View.ShareEvent();}},
                {View.CashOut, () => {View.OpenCashOutEvent();}},
                {View.OpenCashOut, () => {View.OpenCashOutEvent();}},
                {View.TuDiMore, () => {View.OpenFriendMoreEvent(FriendsType.TuDi);}},
                {View.TuSunMore, () => {View.OpenFriendMoreEvent(FriendsType.TuSun);}}
            };
            base.OnRegister();
        }

        public override void OnRemove(){
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.RefreshMoney.RemoveListener(View.RefreshMoney);
            ViewEventTriggerActions = null;
        }
    }
}
