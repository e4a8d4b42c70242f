namespace com.bribevex.Common
{
    using System;
    using System.Collections.Generic;

    using com.bribevex.Context.Game.Idiom;

    /// <summary>
    /// 加进度回包 (ADD_PAYMENT_PROGRESS): 加过之后的各档位进度
    /// </summary>
    [Serializable]
    public class GCAddPaymentProgress : ActivityGCBase
    {
        public List<BallPlayerInfo.PaymentProgressData> paymentProgress;
    }
}
