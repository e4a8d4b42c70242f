/*
 * Builds a signed request for the player's cash-out tier progress. It carries no type, so only the
 * player, package and timestamp identify it.
 */
namespace com.bribevex.Common
{
    using System;

    using com.bribevex.Context.Game.Idiom;

    using UnityEngine;

    /// <summary>
    /// Fetches the progress of each cash-out tier.
    /// </summary>
    [Serializable]
    public class CGPaymentProgress : CGBallBase
    {
        public string playerId;
        public string gamePackage;
        public long timestamp;
        public string sign;

        public CGPaymentProgress()
        {
            this.path = MessageType.PaymentProgress;
            this.playerId = Singleton<IdiomModel>.Instance.GetPlayerID();
            this.gamePackage = Application.identifier;
            this.timestamp = MessageManager.GetTimeStamp();
            // The signed text is playerId, gamePackage, timestamp and Md5Key concatenated, with
            // timestamp written as decimal text.
            this.sign = MessageManager.GetMd5Sign(this.playerId + this.gamePackage + this.timestamp + this.Md5Key);
        }
    }
}
