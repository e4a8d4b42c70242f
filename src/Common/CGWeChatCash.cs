namespace com.bribevex.Common
{
    using System;

    using com.bribevex.Context.Game.Idiom;

    using UnityEngine;

    /// <summary>
    /// 微信提现: chargeId 为档位 id (提现或关联提现档位)
    /// </summary>
    [Serializable]
    public class CGWeChatCash : CGBallBase
    {
        public string playerId;
        public string openId;
        public int chargeId;
        public string gamePackage;
        public long timestamp;
        public string sign;

        public CGWeChatCash(int _chargeId)
        {
            this.path = MessageType.WeChatCash;
            this.playerId = Singleton<IdiomModel>.Instance.GetPlayerID();
            this.openId = Singleton<IdiomModel>.Instance.GetOpenId();
            this.chargeId = _chargeId;
            this.gamePackage = Application.identifier;
            this.timestamp = MessageManager.GetTimeStamp();
            this.sign = MessageManager.GetMd5Sign(this.playerId + this.openId + this.chargeId + this.gamePackage + this.timestamp + this.Md5Key);
        }
    }
}
