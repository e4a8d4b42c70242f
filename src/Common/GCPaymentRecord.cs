/*
 * Adds one list, redPackCoinRecord, of BallPlayerInfo.PaymentRecordData entries to the
 * ActivityGCBase reply fields.
 */
namespace com.bribevex.Common
{
    using System;
    using System.Collections.Generic;

    using com.bribevex.Context.Game.Idiom;

    /// <summary>
    /// Cash-out record reply (PAYMENT_RECORD).
    /// </summary>
    [Serializable]
    public class GCPaymentRecord : ActivityGCBase
    {
        public List<BallPlayerInfo.PaymentRecordData> redPackCoinRecord;
    }
}
