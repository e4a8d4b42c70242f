using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Countdowns (used through Singleton&lt;CountDownTimeManager&gt;.Instance): AddEveryDelegateToTimeCalc
    /// takes the seconds left and calls back once with them when added; then each engine second it subtracts 1 and calls back,
    /// and removes the entry after calling back 0. Adding the same key again replaces the old one.
    /// A subclass may count up instead (TimerTimeManager); that never ends by itself.
    /// </summary>
    public class CountDownTimeManager
    {
        private class TimeCalc
        {
            public int Seconds;
            public float Elapsed;
            public Action<int> Action;
        }

        // Summing 1/30 s frames drifts slightly, so being this close also counts as a full second
        private const float Epsilon = 0.0001f;

        private readonly Dictionary<string, TimeCalc> _timeCalcs = new Dictionary<string, TimeCalc>();

        // -1 counts down to 0, +1 counts up
        private readonly int _step;

        public CountDownTimeManager() : this(-1)
        {
        }

        protected CountDownTimeManager(int step)
        {
            this._step = step;
            Engine.Updating += this.Update;
        }

        public void AddEveryDelegateToTimeCalc(string key, long seconds, Action<int> action)
        {
            var calc = new TimeCalc
            {
                Seconds = (int)Math.Max(0L, Math.Min(seconds, int.MaxValue)),
                Action = action,
            };
            this._timeCalcs[key] = calc;
            this.Invoke(key, calc);
        }

        public void RemoveFromTimeCalc(string key)
        {
            if (key != null)
            {
                this._timeCalcs.Remove(key);
            }
        }

        private void Update(float deltaTime)
        {
            if (this._timeCalcs.Count == 0)
            {
                return;
            }

            // Callbacks may add or remove timers, so iterate over a snapshot
            foreach (var pair in new List<KeyValuePair<string, TimeCalc>>(this._timeCalcs))
            {
                var calc = pair.Value;
                calc.Elapsed += deltaTime;
                while (calc.Elapsed + Epsilon >= 1f && this.IsCurrent(pair.Key, calc))
                {
                    calc.Elapsed -= 1f;
                    calc.Seconds += this._step;
                    this.Invoke(pair.Key, calc);
                }
            }
        }

        private void Invoke(string key, TimeCalc calc)
        {
            // At 0, remove before calling back, so a timer re-added under the same name in the callback is kept
            if (this._step < 0 && calc.Seconds <= 0)
            {
                calc.Seconds = 0;
                this._timeCalcs.Remove(key);
            }

            try
            {
                calc.Action?.Invoke(calc.Seconds);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private bool IsCurrent(string key, TimeCalc calc)
        {
            TimeCalc current;
            return this._timeCalcs.TryGetValue(key, out current) && current == calc;
        }
    }
}
