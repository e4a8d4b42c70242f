/*
 * Builds a signed request that adds cash-out progress. The constructor fills every field from
 * IdiomModel, the app id and MessageManager, and CGBallBase.SendMessage then posts them.
 */
namespace com.bribevex.Common
{
    using System;

    using com.bribevex.Context.Game.Idiom;

    using UnityEngine;

    /// <summary>
    /// Adds cash-out progress: type "Video" for a watched video, "Barrier" for a cleared level.
    /// </summary>
    [Serializable]
    public class CGAddPaymentProgress : CGBallBase
    {
        public string playerId;
        public string type;
        public string gamePackage;
        public long timestamp;
        public string sign;

        public CGAddPaymentProgress(string _type)
        {
            this.path = MessageType.AddPaymentProgress;
            this.playerId = Singleton<IdiomModel>.Instance.GetPlayerID();
            this.type = _type;
            this.gamePackage = Application.identifier;
            this.timestamp = MessageManager.GetTimeStamp();
            // The sign covers playerId, type, gamePackage and timestamp, joined in this order and
            // followed by Md5Key, so a field changed after construction no longer matches it.
            this.sign = MessageManager.GetMd5Sign(this.playerId + this.type + this.gamePackage + this.timestamp + this.Md5Key);
        }
    }
}
