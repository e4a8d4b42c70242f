/*
 * Builds a signed cash-out request for one tier, identified by chargeId, for the player id and
 * openId held in IdiomModel. All fields are fixed in the constructor.
 */
namespace com.bribevex.Common
{
    using System;

    using com.bribevex.Context.Game.Idiom;

    using UnityEngine;

    /// <summary>
    /// WeChat cash-out: chargeId is the tier id (a cash-out or linked cash-out tier).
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
            // The int chargeId joins the signed text as decimal digits. For example, tier 12
            // contributes "12" between openId and gamePackage.
            this.sign = MessageManager.GetMd5Sign(this.playerId + this.openId + this.chargeId + this.gamePackage + this.timestamp + this.Md5Key);
        }
    }
}
