/*
 * Singleton grouping the promote feature's strange signals into command, view and service sets.
 * Only the view set defines signals. They refresh the money shown on the monthly contribution and
 * cash-out screens and refresh the earn-money screen.
 */
using com.bribevex.Common;
using UnityEngine;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Promote
{
    public class PromoteSignalManager : Singleton<PromoteSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        /// <summary>
        /// Empty: promote defines no command signals.
        /// </summary>
        public class CommandManager
        {

        }

        public class ViewManager
        {
            /// <summary>
            /// 刷新月贡献界面的关联红包钱数量
            ///bool IsTaskReward 是否是领取任务奖励
            /// </summary>
            public Signal<bool> RefreshMoney = new Signal<bool>();
            /// <summary>
            /// 刷新提现界面上的显示余额
            /// </summary>
            public Signal<bool> InviteCashOutRefreshMoney =new Signal<bool>();
            /// <summary>
            /// 赚钱界面刷新
            /// </summary>
            public Signal InviteMoreFriendRefreshSignal = new Signal();

        }

        public class ServiceManager
        {

        }


    }
}
