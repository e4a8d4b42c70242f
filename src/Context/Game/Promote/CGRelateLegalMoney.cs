/*
 * Withdrawal request sent to the userRelate endpoint under the getRelateLegalMoney action. The
 * sign is the MD5 hex of player id, timestamp, package and key, concatenated in that order.
 */
using com.bribevex.Common;
using System;
using UnityEngine;

namespace com.bribevex.Context.Game.Promote
{
    public class CGRelateLegalMoney : CGUserRelateBase
    {
        public String playerId;
        public string gamePackage;
        public long timestamp;
        public String sign;
        public CGRelateLegalMoney()
        {
            path = "getRelateLegalMoney";

            playerId = Singleton<PromoteModel>.Instance.GetPlayerID();
            gamePackage = Application.identifier;
            timestamp = PromoteMessage.GetTimeStamp();
            string _str = playerId + timestamp + gamePackage + Md5Key;
            sign = PromoteMessage.GetMd5Sign(_str);
        }
    }
}
