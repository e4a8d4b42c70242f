/*
 * Fills one friend row from a FriendInfo and lets the player request that money. Refresh sets
 * avatar, name and two amounts; both amounts are stored in hundredths and shown with two decimals,
 * so an unreadMoney of 1234 reads as "12.34". The Money button appears only when ident is true and
 * unreadMoney is above zero. WeiYanZheng appears exactly when ident is false.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;


namespace com.bribevex.Context.Game.Promote
{
    public class InviteMoreFriendsElementView : UIElementView
    {
        [AutoUIInject(path: "Head")]
        public InviteFriendHeadElementView head;

        [AutoUIInject(path: "WeiYanZheng")]
        public GameObject WeiYanZheng;

        [AutoUIInject(path: "Money")]
        public EventTriggerListener Money;

        [AutoUIInject(path: "Money/Value")]
        public LinkImageText MoneyValue;

        [AutoUIInject(path: "GongXian")]
        public LinkImageText GongXian;

        [AutoUIInject(path: "Name")]
        public LinkImageText Name;

        public InviteMoreFriendsElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate) { }

        public override void OnRegister(){
            base.OnRegister();
            Money.OnClickDelegate = (go, evt) => MoneyEvent();
        }

        public void Refresh(FriendInfo friendInfo){
            head.Init(friendInfo.weiXinAvatar);
            Money.gameObject.SetActive(friendInfo.ident && friendInfo.unreadMoney > 0);
            MoneyValue.SetText(ManagerMediator.TextDict.GetString(TextDictType.InviteFriendMoney,(friendInfo.unreadMoney/100f).ToString("f2")));
            WeiYanZheng.SetActive(!friendInfo.ident);
            Name.text = friendInfo.weiXinName;
            GongXian.text = ManagerMediator.TextDict.GetString(TextDictType.InviteJinRiGongXian1, (friendInfo.todayMoney / 100f).ToString("f2"));
        }

        /// <summary>
        /// Sends the request with no friend argument, which is the same call the invite screen's
        /// YiJianLingQu button makes.
        /// </summary>
        public void MoneyEvent(){
            Singleton<PromoteMessage>.Instance.SendRelateLegalMoney();
        }
    }
}
