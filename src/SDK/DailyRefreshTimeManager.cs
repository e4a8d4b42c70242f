using System;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Midnight refresh: when SystemTimeManager's server time (local time zone) passes midnight, notifies every observer,
    /// lower order first, equal orders in the order they were added.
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
            // Notify only when the date moves forward; a server time corrected backwards is not a new day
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
