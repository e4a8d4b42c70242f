namespace com.bribevex.Common
{
    using System;
    using System.Collections.Generic;

    using com.bribevex.Context.Game.Idiom;

    /// <summary>
    /// Add-progress reply (ADD_PAYMENT_PROGRESS): the progress of each tier after the add.
    /// </summary>
    [Serializable]
    public class GCAddPaymentProgress : ActivityGCBase
    {
        public List<BallPlayerInfo.PaymentProgressData> paymentProgress;
    }
}
