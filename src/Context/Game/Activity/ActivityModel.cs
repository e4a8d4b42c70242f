using com.bribevex.Common;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>
    /// 话费碎片活动数据
    /// </summary>
    public class ActivityModel : Singleton<ActivityModel>
    {
        /// <summary>
        /// 上次话费签到时间 (毫秒)
        /// </summary>
        public long phoneSignMs;
        /// <summary>
        /// 剩余抽奖次数
        /// </summary>
        public int HaveChouJiangTimes;
    }
}
