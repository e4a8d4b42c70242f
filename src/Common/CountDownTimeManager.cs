using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 倒计时（经 Singleton&lt;CountDownTimeManager&gt;.Instance 使用）：AddEveryDelegateToTimeCalc
    /// 给出剩余秒数，加入时先回调一次当前剩余秒数，之后引擎时钟每走 1 秒减 1 并回调，
    /// 回调到 0 之后自动移除。同名 key 再加入会替换旧的。
    /// </summary>
    public class CountDownTimeManager
    {
        private class TimeCalc
        {
            public int Remain;
            public float Elapsed;
            public Action<int> Action;
        }

        // 帧时长 1/30 秒累加有浮点误差，差这么一点也算满 1 秒
        private const float Epsilon = 0.0001f;

        private readonly Dictionary<string, TimeCalc> _timeCalcs = new Dictionary<string, TimeCalc>();

        public CountDownTimeManager()
        {
            Engine.Updating += this.Update;
        }

        public void AddEveryDelegateToTimeCalc(string key, long seconds, Action<int> action)
        {
            var calc = new TimeCalc
            {
                Remain = (int)Math.Max(0L, Math.Min(seconds, int.MaxValue)),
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

            // 回调里可能增删计时，遍历快照
            foreach (var pair in new List<KeyValuePair<string, TimeCalc>>(this._timeCalcs))
            {
                var calc = pair.Value;
                calc.Elapsed += deltaTime;
                while (calc.Elapsed + Epsilon >= 1f && this.IsCurrent(pair.Key, calc))
                {
                    calc.Elapsed -= 1f;
                    calc.Remain--;
                    this.Invoke(pair.Key, calc);
                }
            }
        }

        private void Invoke(string key, TimeCalc calc)
        {
            // 到 0 先移除再回调，回调里再加入同名计时不会被删掉
            if (calc.Remain <= 0)
            {
                calc.Remain = 0;
                this._timeCalcs.Remove(key);
            }

            try
            {
                calc.Action?.Invoke(calc.Remain);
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
