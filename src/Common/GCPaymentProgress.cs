namespace com.bribevex.Common
{
    using System;
    using System.Collections.Generic;

    using com.bribevex.Context.Game.Idiom;

    /// <summary>
    /// 提现进度回包 (PAYMENT_PROGRESS): 每个档位一条, progress 0..10000
    /// </summary>
    [Serializable]
    public class GCPaymentProgress : ActivityGCBase
    {
        public List<BallPlayerInfo.PaymentProgressData> paymentProgress;
    }
}
