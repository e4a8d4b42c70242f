using System;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 服务器时间（Unix 毫秒）。登录回包设置 ServerTime 之后按引擎时钟往前走；登录之前以本机
    /// UTC 时间为起点，同样按引擎时钟走。“今天”“零点”按本机时区计算。
    /// </summary>
    public class SystemTimeManager
    {
        private long _baseServerTime;
        private float _baseClock;

        public SystemTimeManager()
        {
            this.ServerTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public long ServerTime
        {
            get
            {
                float clock = Time.realtimeSinceStartup;
                // 引擎时钟被重置（回到 0）时从当前值重新计时
                if (clock < this._baseClock)
                {
                    this._baseClock = clock;
                }

                return this._baseServerTime + (long)((clock - this._baseClock) * 1000f);
            }
            set
            {
                this._baseServerTime = value;
                this._baseClock = Time.realtimeSinceStartup;
            }
        }

        /// <summary>
        /// 从现在到 targetTime（毫秒）还剩多少秒，向上取整，已过去则为 0。
        /// 例如还剩 1500 毫秒时为 2。
        /// </summary>
        public int GetCurrentTimeToTargerTime(long targetTime)
        {
            long remain = targetTime - this.ServerTime;
            if (remain <= 0)
            {
                return 0;
            }

            return (int)((remain + 999) / 1000);
        }

        /// <summary>
        /// time（毫秒）与当前服务器时间是否同一天。
        /// </summary>
        public bool IsToday(long time)
        {
            return ToLocalDateTime(time).Date == ToLocalDateTime(this.ServerTime).Date;
        }

        /// <summary>
        /// time（毫秒）所在那天的最后一秒是否已经过去，即现在已经是它之后的某一天。
        /// 0 表示从未记录，也算已过去。
        /// </summary>
        public bool IsMaxSencondTime(long time)
        {
            return ToLocalDateTime(time).Date < ToLocalDateTime(this.ServerTime).Date;
        }

        /// <summary>
        /// 秒数显示为 "120s"。
        /// </summary>
        public static string GetTimeSecondFormat(long seconds)
        {
            return Math.Max(0L, seconds) + "s";
        }

        /// <summary>
        /// 秒数显示为 "时:分:秒"，例如 3725 为 "01:02:05"。
        /// </summary>
        public static string GetTimeHourMinuteSecondFormat(long seconds)
        {
            seconds = Math.Max(0L, seconds);
            return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }

        /// <summary>
        /// 毫秒时间显示为本地时间 "yyyy-MM-dd HH:mm:ss"。
        /// </summary>
        public static string GetTimeYearMonthDayHourMinuteSecondFormat(long time)
        {
            return ToLocalDateTime(time).ToString("yyyy-MM-dd HH:mm:ss");
        }

        internal static DateTime ToLocalDateTime(long time)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(time).LocalDateTime;
        }
    }
}
