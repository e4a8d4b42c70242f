/*
 * Reply holding the withdrawal records. It is stored whole in PromoteInfo before the record view
 * opens.
 */
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Promote
{/// <summary>
 /// 获取用户提现记录返回，路径：getRelateLegalMoneyRecord
 /// </summary>
    public class GCRelateLegalMoneyRecord : PromoteGCBase
    {
        public new string playerId;
        public List<RedPacketRecordInfo> record;
    }
}
