using System;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Anti-addiction: real-name check, a minor's daily play time, then no play until the next midnight.
    /// </summary>
    public class AntiAddictionManager
    {
        /// <summary>
        /// A minor's daily play time (seconds).
        /// </summary>
        private const int MinorPlaySeconds = 90 * 60;
        private const string RealNameAgeKey = "RealNameAge";
        private const string TimeKey = "AntiAddiction";
        private const string PlayedDayKey = "AntiAddictionDay";
        private const string PlayedSecondsKey = "AntiAddictionPlayed";

        public AntiAddictionManager()
        {
            this.IsFirstPopupRealnameAuthentication = true;
        }

        /// <summary>
        /// Whether the real-name form is shown for the first time.
        /// </summary>
        public bool IsFirstPopupRealnameAuthentication { get; set; }

        /// <summary>
        /// When the ban ends (ms).
        /// </summary>
        public long EndTime { get; private set; }

        /// <summary>
        /// Seconds until the ban ends.
        /// </summary>
        public int RemainEndTime
        {
            get { return (int)Math.Max(0, (this.EndTime - ManagerMediator.SystemTimeManager.ServerTime) / 1000); }
        }

        /// <summary>
        /// A player with no real name, or a minor, is under anti-addiction.
        /// </summary>
        public bool IsAntiAddictionState
        {
            get { return PlayerPrefs.GetInt(RealNameAgeKey, -1) < 18; }
        }

        public void RealNameAuthentication(string name, string idNumber, Action<bool> callback)
        {
            DateTime today = DateTimeOffset.FromUnixTimeMilliseconds(ManagerMediator.SystemTimeManager.ServerTime).LocalDateTime.Date;
            RealNameVerifier.Verify(name, idNumber, today, (bool isOk, int age) =>
            {
                if (isOk)
                {
                    PlayerPrefs.SetInt(RealNameAgeKey, age);
                }
                else
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("实名认证失败，请核对姓名和身份证号！");
                }
                callback(isOk);
            });
        }

        /// <summary>
        /// Starts anti-addiction: the real-name form first if there is no real name; for a minor, the notice once
        /// the day's play time (kept across starts) is used up, and a new day's play time after the ban.
        /// </summary>
        public void Start(bool isAuthenticated)
        {
            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(TimeKey);
            if (!isAuthenticated && PlayerPrefs.GetInt(RealNameAgeKey, -1) < 0)
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.RealNameAuthentication
                });
                return;
            }
            if (!this.IsAntiAddictionState)
            {
                return;
            }
            string today = DateTimeOffset.FromUnixTimeMilliseconds(ManagerMediator.SystemTimeManager.ServerTime).LocalDateTime.ToString("yyyy-MM-dd");
            if (PlayerPrefs.GetString(PlayedDayKey, null) != today)
            {
                PlayerPrefs.SetString(PlayedDayKey, today);
                PlayerPrefs.SetInt(PlayedSecondsKey, 0);
            }
            Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc(TimeKey, MinorPlaySeconds - PlayerPrefs.GetInt(PlayedSecondsKey, 0), (int t) =>
            {
                PlayerPrefs.SetInt(PlayedSecondsKey, MinorPlaySeconds - t);
                if (t > 0)
                {
                    return;
                }
                Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(TimeKey);
                DateTime now = DateTimeOffset.FromUnixTimeMilliseconds(ManagerMediator.SystemTimeManager.ServerTime).LocalDateTime;
                this.EndTime = new DateTimeOffset(now.Date.AddDays(1)).ToUnixTimeMilliseconds();
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.AntiAddiction
                });
                // RemainEndTime rounds down: one more second and the new day has begun.
                Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc(TimeKey, this.RemainEndTime + 1, (int left) =>
                {
                    if (left <= 0)
                    {
                        this.Start(true);
                    }
                });
            });
        }
    }
}
