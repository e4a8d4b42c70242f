/*
 * Main invite screen: a balance, fixed slots of TuDi and TuSun friends, and a count of each.
 * InitAfterShow hides ShiFu when there is no parentPlayerId, gives every slot its type and
 * position, draws the balance and writes both counts. RefreshMoney with isInit false plays each
 * slot's tween toward MoneyRect and redraws the slots and the balance once the tweens end. Those
 * delayed callbacks are named groups, so OnHide can cancel them.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteUIView : PromoteBaseUIView
    {
        #region 通用
        [AutoUIInject(path: "Close")]
        public EventTriggerListener Quit;

        [AutoUIInject(path: "Buttons/ShiFu")]
        public EventTriggerListener ShiFu;
        [AutoUIInject(path: "Buttons/GongXianJiLu")]
        public EventTriggerListener GongXianJiLu;
        [AutoUIInject(path: "Buttons/GuiZeShuoMing")]
        public EventTriggerListener GuiZeShuoMing;
        [AutoUIInject(path: "Buttons/ZhaoMuHaoYou")]
        public EventTriggerListener ZhaoMuHaoYou;

        [AutoUIInject(path: "YiJianLingQu")]
        public EventTriggerListener YiJianLingQu;
        #endregion
        
        #region 师/徒孙
        /// <summary>
        /// OpenCashOut and MoneyRect bind to the same "ShiTu/Money" node: one takes clicks, and the
        /// other is the target the slot tweens move toward.
        /// </summary>
        [AutoUIInject(path: "ShiTu/Money")]
        public EventTriggerListener OpenCashOut;
        [AutoUIInject(path: "ShiTu/Money")]
        public RectTransform MoneyRect;
        [AutoUIInject(path: "ShiTu/Money/Value")]
        public Text Money;

        [AutoUIInject(path: "ShiTu/YaoQing")]
        public EventTriggerListener YaoQing;
        [AutoUIInject(path: "ShiTu/YaoQing/RedDot")]
        public GameObject YaoQingRedDot;

        [AutoUIInject(path: "ShiTu/CashOut")]
        public EventTriggerListener CashOut;   
        #endregion
        
        #region 徒弟
        [AutoUIInject(path: "ShiTu/TuDi/Value/Text")]
        public Text TuDiNums;

        [AutoUIInject("ShiTu/TuDi/TuDi?", 0, 3)]
        public InviteFriendElementView[] TuDis;

        [AutoUIInject(path: "ShiTu/TuDi/More")]
        public EventTriggerListener TuDiMore;
        #endregion

        #region 徒孙
        [AutoUIInject(path: "ShiTu/TuSun/Value/Text")]
        public Text TuSunNums;
        
        [AutoUIInject(path: "ShiTu/TuSun/More")]
        public EventTriggerListener TuSunMore;

        [AutoUIInject("ShiTu/TuSun/TuSun?", 0, 6)]
        public InviteFriendElementView[] TuSuns;
        #endregion
        
        protected override void InitAfterShow(){
            base.InitAfterShow();
            // A null or empty parentPlayerId hides the ShiFu button.
            ShiFu.gameObject.SetActiveSilent(!string.IsNullOrEmpty(Model.PromoteInfo.parentPlayerId));

            // Each slot gets its type and position, the same pair RefreshMoney later passes back
            // to Refresh for that slot.
            for (int i = 0; i < TuDis.Length; i++) TuDis[i].Init(FriendsType.TuDi, i);
            for (int i = 0; i < TuSuns.Length; i++) TuSuns[i].Init(FriendsType.TuSun, i);
            
            RefreshMoney();
            TuDiNums.text = ManagerMediator.TextDict.GetString(TextDictType.InviteTuDiNums, Model.PromoteInfo.AllChilds.Count);
            TuSunNums.text =  ManagerMediator.TextDict.GetString(TextDictType.InviteTuSunNums, Model.PromoteInfo.AllGrandChilds.Count);
        }

        /// <summary>
        /// The default true redraws the balance at once with no animation, and false takes the
        /// animated path. The balance is in hundredths, so a relationLegalMoney of 1999 shows as
        /// 19.99.
        /// </summary>
        public void RefreshMoney(bool isInit = true){
            if (!isInit){
                for (int i = 0; i < Model.PromoteInfo.ChildHaveMoneyIndex.Count; i++) {
                    var index = Model.PromoteInfo.ChildHaveMoneyIndex[i];
                    // The loop stops at the first index with no matching slot, so any later
                    // indices in ChildHaveMoneyIndex are not animated either.
                    if (index >= TuDis.Length) break;
                    TuDis[index].PlayTween(MoneyRect, 0.5f);
                    // index is declared inside the loop, so each delayed lambda keeps its own
                    // slot. The 0.55 s delay lets the 0.5 s tween finish before the slot is
                    // redrawn.
                    ManagerMediator.TaskQueueManager.DelayAction(() => TuDis[index].Refresh(FriendsType.TuDi, index), 0.55f, "HideMoney");
                }
                
                for (int i = 0; i < Model.PromoteInfo.GrandChildHaveMoneyIndex.Count; i++) {
                    var index = Model.PromoteInfo.GrandChildHaveMoneyIndex[i];
                    if (index >= TuSuns.Length) break;
                    TuSuns[index].PlayTween(MoneyRect, 0.5f);
                    ManagerMediator.TaskQueueManager.DelayAction(() => TuSuns[index].Refresh(FriendsType.TuSun, index), 0.55f, "HideMoney");
                }
            }
            
            // With isInit false, the text changes at 0.52 s: after the 0.5 s tweens land and
            // before the slots redraw at 0.55 s.
            ManagerMediator.TaskQueueManager.DelayAction(() => {
                Money.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan,Model.PromoteInfo.relationLegalMoney / 100f);
            }, isInit ? 0 : 0.52f,"RefreshMoney");
        }

        protected override void OnHide(){
            base.OnHide();
            // Cancels pending slot and balance redraws so none of them fire on a hidden view.
            ManagerMediator.TaskQueueManager.StopGroup("HideMoney");
            ManagerMediator.TaskQueueManager.StopGroup("RefreshMoney");
        }

        public void OpenFriendsInfoEvent(FriendsType type){
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Model.OpenFriendInfo(type);
        }

        public void ShareEvent(){
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Model.OpenShare();
        }

        public void OpenCashOutEvent(){
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam {UIName = UIDefine.Name.InviteCashOut});
        }

        public void OpenFriendMoreEvent(FriendsType type){
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Passes the friend type as the only show parameter of the InviteMoreFriends UI.
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam {UIName = UIDefine.Name.InviteMoreFriends, ShowParams = new object[]{type}});
        }
    }
}
