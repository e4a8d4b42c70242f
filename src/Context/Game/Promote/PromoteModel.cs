namespace com.bribevex.Context.Game.Promote
{
    using com.bribevex.Common;
    using com.bribevex.SDK;
    using System.Collections.Generic;

    /// <summary>
    /// Singleton data for the invitation program: the player's info, the daily earning records, the
    /// payout records and the task lists.
    /// </summary>
    public partial class PromoteModel : Singleton<PromoteModel>, IModelSingleton
    {
        public PromoteInfo promoteInfo = new PromoteInfo();
        public List<DayRecordInfo> dayRecordInfos = new List<DayRecordInfo>();
        public List<RedPacketRecordInfo> redPacketRecordInfos = new List<RedPacketRecordInfo>();
        public List<TaskConfig> taskConfigs = new List<TaskConfig>();
        public List<TaskConfig> taskConfigsByCategory = new List<TaskConfig>();
    }
}
