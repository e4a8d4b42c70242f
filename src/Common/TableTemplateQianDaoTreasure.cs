using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Online chest table QianDaoTreasure: after cdMinutes minutes online, rewardId × rewardCount can be claimed.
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
