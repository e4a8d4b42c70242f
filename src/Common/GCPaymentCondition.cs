namespace com.bribevex.Common
{
    using System;
    using System.Collections.Generic;

    using com.bribevex.Context.Game.Idiom;

    /// <summary>
    /// Config reply (CONFIG): cash-out tiers or recruit tasks.
    /// </summary>
    [Serializable]
    public class GCPaymentCondition : ActivityGCBase
    {
        public List<BallPlayerInfo.PaymentConditionConfig> config;
    }
}
