namespace com.bribevex.Common
{
    using System;
    using System.Collections.Generic;

    using com.bribevex.Context.Game.Idiom;

    /// <summary>
    /// Cash-out progress reply (PAYMENT_PROGRESS): one entry per tier, progress 0..10000.
    /// </summary>
    [Serializable]
    public class GCPaymentProgress : ActivityGCBase
    {
        public List<BallPlayerInfo.PaymentProgressData> paymentProgress;
    }
}
