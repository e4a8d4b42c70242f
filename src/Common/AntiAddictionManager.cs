using System;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 防沉迷: 实名认证, 未成年人每日游戏时长, 时长用完后禁玩到次日零点
    /// </summary>
    public class AntiAddictionManager
    {
        /// <summary>
        /// 未成年人每日可玩时长 (秒)
        /// </summary>
        private const int MinorPlaySeconds = 90 * 60;
        private const string RealNameAgeKey = "RealNameAge";
        private const string TimeKey = "AntiAddiction";

        public AntiAddictionManager()
        {
            this.IsFirstPopupRealnameAuthentication = true;
        }

        /// <summary>
        /// 是否第一次弹出实名认证
        /// </summary>
        public bool IsFirstPopupRealnameAuthentication { get; set; }

        /// <summary>
        /// 禁玩结束时间 (毫秒)
        /// </summary>
        public long EndTime { get; private set; }

        /// <summary>
        /// 距禁玩结束的秒数
        /// </summary>
        public int RemainEndTime
        {
            get { return (int)Math.Max(0, (this.EndTime - ManagerMediator.SystemTimeManager.ServerTime) / 1000); }
        }

        /// <summary>
        /// 未实名或未成年即处于防沉迷状态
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
        /// 开始防沉迷: 未实名先弹实名认证; 未成年人的游戏时长用完后弹防沉迷提示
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
            Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc(TimeKey, MinorPlaySeconds, (int t) =>
            {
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
            });
        }
    }
}
