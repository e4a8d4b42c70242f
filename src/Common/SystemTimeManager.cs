using System;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Server time (Unix ms). After the login reply sets ServerTime it advances with the engine clock; before login it starts
    /// from local UTC time and advances the same way. "Today" and "midnight" use the local time zone.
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
                // When the engine clock is reset (back to 0), restart timing from the current value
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
        /// Seconds left from now to targetTime (ms), rounded up; 0 once it has passed.
        /// E.g. 1500 ms left gives 2.
        /// </summary>
        public int GetCurrentTimeToTargetTime(long targetTime)
        {
            long remain = targetTime - this.ServerTime;
            if (remain <= 0)
            {
                return 0;
            }

            return (int)((remain + 999) / 1000);
        }

        /// <summary>
        /// Whether time (ms) is on the same day as the current server time.
        /// </summary>
        public bool IsToday(long time)
        {
            return ToLocalDateTime(time).Date == ToLocalDateTime(this.ServerTime).Date;
        }

        /// <summary>
        /// Whether the last second of the day of time (ms) has passed, i.e. it is now a later day.
        /// 0 means never recorded and also counts as passed.
        /// </summary>
        public bool IsMaxSecondTime(long time)
        {
            return ToLocalDateTime(time).Date < ToLocalDateTime(this.ServerTime).Date;
        }

        /// <summary>
        /// Shows seconds as "120s".
        /// </summary>
        public static string GetTimeSecondFormat(long seconds)
        {
            return Math.Max(0L, seconds) + "s";
        }

        /// <summary>
        /// Shows seconds as "hh:mm:ss", e.g. 3725 gives "01:02:05".
        /// </summary>
        public static string GetTimeHourMinuteSecondFormat(long seconds)
        {
            seconds = Math.Max(0L, seconds);
            return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }

        /// <summary>
        /// Shows a ms time as local time "yyyy-MM-dd HH:mm:ss".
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
