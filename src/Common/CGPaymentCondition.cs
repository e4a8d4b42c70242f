/*
 * Builds a signed config request whose type and subType select what the server returns. Every
 * field is set in the constructor, and CGBallBase.SendMessage sends them.
 */
namespace com.bribevex.Common
{
    using System;

    using com.bribevex.Context.Game.Idiom;

    using UnityEngine;

    /// <summary>
    /// Config: type "PaymentCondition" fetches the cash-out tiers (Progress/Relation), "TaskRelation"+"Friend" the recruit tasks.
    /// </summary>
    [Serializable]
    public class CGPaymentCondition : CGBallBase
    {
        public string playerId;
        public string type;
        public string subType;
        public string gamePackage;
        public long timestamp;
        public string sign;

        public CGPaymentCondition(string _type, string _subType)
        {
            this.path = MessageType.PaymentCondition;
            this.playerId = Singleton<IdiomModel>.Instance.GetPlayerID();
            this.type = _type;
            this.subType = _subType;
            this.gamePackage = Application.identifier;
            this.timestamp = MessageManager.GetTimeStamp();
            // The signed text joins the fields in declaration order and ends with Md5Key. subType
            // sits between type and gamePackage, and reordering any of them changes the sign.
            this.sign = MessageManager.GetMd5Sign(this.playerId + this.type + this.subType + this.gamePackage + this.timestamp + this.Md5Key);
        }
    }
}
