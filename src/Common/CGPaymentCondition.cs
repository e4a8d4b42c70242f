namespace com.bribevex.Common
{
    using System;

    using com.bribevex.Context.Game.Idiom;

    using UnityEngine;

    /// <summary>
    /// 配置: type "PaymentCondition" 取提现档位 (Progress/Relation), "TaskRelation"+"Friend" 取招募任务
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
            this.sign = MessageManager.GetMd5Sign(this.playerId + this.type + this.subType + this.gamePackage + this.timestamp + this.Md5Key);
        }
    }
}
