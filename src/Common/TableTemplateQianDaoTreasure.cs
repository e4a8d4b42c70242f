using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 在线宝箱表 QianDaoTreasure：在线 cdMinutes 分钟后可领 rewardId × rewardCount。
    /// </summary>
    [Serializable]
    public class TableTemplateQianDaoTreasure
    {
        public int TemplateId;
        public string closeSprite;
        public string openSprite;
        public int rewardId;
        public int rewardCount;
        public int cdMinutes;
    }
}
