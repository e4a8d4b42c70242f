using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Count-up timers (used through Singleton&lt;TimerTimeManager&gt;.Instance): AddEveryDelegateToTimeCalc
    /// reports the seconds elapsed: it calls back once when added, then each engine second adds 1 and calls back, until RemoveFromTimeCalc.
    /// Adding the same key again replaces the old one.
    /// </summary>
    public class TimerTimeManager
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

        public TimerTimeManager()
        {
            Engine.Updating += this.Update;
        }

        public void AddEveryDelegateToTimeCalc(string key, long startSeconds, Action<int> action)
        {
            var calc = new TimeCalc
            {
                Seconds = (int)Math.Max(0L, Math.Min(startSeconds, int.MaxValue)),
                Action = action,
            };
            this._timeCalcs[key] = calc;
            this.Invoke(calc);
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

            foreach (var pair in new List<KeyValuePair<string, TimeCalc>>(this._timeCalcs))
            {
                var calc = pair.Value;
                calc.Elapsed += deltaTime;
                while (calc.Elapsed + Epsilon >= 1f && this.IsCurrent(pair.Key, calc))
                {
                    calc.Elapsed -= 1f;
                    calc.Seconds++;
                    this.Invoke(calc);
                }
            }
        }

        private void Invoke(TimeCalc calc)
        {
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
