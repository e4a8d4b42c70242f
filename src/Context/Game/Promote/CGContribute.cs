/*
 * Request that reports a finished video ad. The constructor fills and signs the public fields, and
 * the inherited SendMessage posts them as JSON to the userRelate endpoint.
 */
using com.bribevex.Common;
using System;
using UnityEngine;

namespace com.bribevex.Context.Game.Promote
{
    /// <summary>
    /// 视频广告上报
    /// </summary>
    public class CGContribute : CGUserRelateBase
    {
        public String playerId;
        public string type;
        public string gamePackage;
        public long timestamp;
        public String sign;
        public CGContribute(string _type= "RelateVideo")
        {
            path = "contribute";

            playerId = Singleton<PromoteModel>.Instance.GetPlayerID();
            type = _type;
            gamePackage = Application.identifier;
            timestamp = PromoteMessage.GetTimeStamp();
            // The sign covers player id, timestamp, type and package in that order, with the key
            // appended, so changing any of these fields afterwards leaves the sign stale.
            string _str = playerId + timestamp + type + gamePackage + Md5Key;
            sign = PromoteMessage.GetMd5Sign(_str);
        }
    }
}
