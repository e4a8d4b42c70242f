namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// 支付宝提现回包 (redPackDraw): 提现后余额 (分) 与订单号
    /// </summary>
    [Serializable]
    public class GCRedPackDraw : GCBase
    {
        public float redPackTotal;
        public bool success;
        public string orderId;
    }
}
