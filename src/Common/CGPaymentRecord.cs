/*
 * Builds a signed request for the player's cash-out records. It is filled entirely in the
 * constructor and sent through CGBallBase.SendMessage.
 */
namespace com.bribevex.Common
{
    using System;

    using com.bribevex.Context.Game.Idiom;

    using UnityEngine;

    /// <summary>
    /// Fetches the WeChat cash-out records.
    /// </summary>
    [Serializable]
    public class CGPaymentRecord : CGBallBase
    {
        public string playerId;
        public string gamePackage;
        public long timestamp;
        public string sign;

        public CGPaymentRecord()
        {
            this.path = MessageType.PaymentRecord;
            this.playerId = Singleton<IdiomModel>.Instance.GetPlayerID();
            this.gamePackage = Application.identifier;
            this.timestamp = MessageManager.GetTimeStamp();
            // Uses the same fields and sign order as the progress request. Only path differs, and
            // it selects both the server action and the reply type.
            this.sign = MessageManager.GetMd5Sign(this.playerId + this.gamePackage + this.timestamp + this.Md5Key);
        }
    }
}
