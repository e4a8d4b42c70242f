/*
 * Request for the user's relation details. It sends the player id, a millisecond timestamp and the
 * MD5 sign of id, timestamp and key under the userRelateInfo action.
 */
using com.bribevex.Common;
using System;

namespace com.bribevex.Context.Game.Promote
{
    public class CGUserRelateInfo : CGUserRelateBase
    {
        public String playerId;
        public long timestamp;
        public String sign;
        public CGUserRelateInfo()
        {
            path = "userRelateInfo";

            playerId = Singleton<PromoteModel>.Instance.GetPlayerID();
            timestamp = PromoteMessage.GetTimeStamp();
            string _str = playerId + timestamp + Md5Key;
            sign = PromoteMessage.GetMd5Sign(_str);
        }
    }
}
