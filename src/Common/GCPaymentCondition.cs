namespace com.bribevex.Common
{
    using System;
    using System.Collections.Generic;

    using com.bribevex.Context.Game.Idiom;

    /// <summary>
    /// 配置回包 (CONFIG): 提现档位或招募任务
    /// </summary>
    [Serializable]
    public class GCPaymentCondition : ActivityGCBase
    {
        public List<BallPlayerInfo.PaymentConditionConfig> config;
    }
}
