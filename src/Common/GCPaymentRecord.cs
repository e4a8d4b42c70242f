namespace com.bribevex.Common
{
    using System;
    using System.Collections.Generic;

    using com.bribevex.Context.Game.Idiom;

    /// <summary>
    /// 提现记录回包 (PAYMENT_RECORD)
    /// </summary>
    [Serializable]
    public class GCPaymentRecord : ActivityGCBase
    {
        public List<BallPlayerInfo.PaymentRecordData> redPackCoinRecord;
    }
}
