using System;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 零点刷新：按 SystemTimeManager 的服务器时间（本机时区）跨过零点时，依次通知所有观察者，
    /// order 小的先通知，相同的按加入顺序。
    /// </summary>
    public class DailyRefreshTimeManager
    {
        private class ZeroObserver
        {
            public Action Action;
            public int Order;
        }

        private readonly List<ZeroObserver> _zeroObservers = new List<ZeroObserver>();

        private DateTime _currentDate;

        public DailyRefreshTimeManager()
        {
            this._currentDate = this.Today;
            Engine.Updating += this.Update;
        }

        private DateTime Today
        {
            get { return SystemTimeManager.ToLocalDateTime(ManagerMediator.SystemTimeManager.ServerTime).Date; }
        }

        public void AddZeroObserver(Action action, int order)
        {
            var observer = new ZeroObserver { Action = action, Order = order };
            int index = this._zeroObservers.FindIndex(o => o.Order > order);
            if (index < 0)
            {
                this._zeroObservers.Add(observer);
            }
            else
            {
                this._zeroObservers.Insert(index, observer);
            }
        }

        private void Update(float deltaTime)
        {
            var today = this.Today;
            // 只在日期往后走时通知；服务器时间往回校正不算跨天
            if (today <= this._currentDate)
            {
                if (today < this._currentDate)
                {
                    this._currentDate = today;
                }

                return;
            }

            this._currentDate = today;
            foreach (var observer in this._zeroObservers.ToArray())
            {
                try
                {
                    observer.Action?.Invoke();
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }
        }
    }
}
