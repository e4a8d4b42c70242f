/*
 * Reply holding the daily contribution records. HandleMessage stores it whole in PromoteInfo and
 * then opens the record view.
 */
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Promote
{
    /// <summary>
    /// 获取月贡献返回，路径：/getRelateLegalMoneyDayRecord
    /// </summary>
    public class GCRelateLegalMoneyDayRecord : PromoteGCBase
    {
        public new string playerId;
        public List<DayRecordInfo> record;
    }
}
