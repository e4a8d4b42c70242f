namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// Alipay withdrawal reply (redPackDraw): balance after withdrawal (in fen) and order number.
    /// </summary>
    [Serializable]
    public class GCRedPackDraw : GCBase
    {
        public float redPackTotal;
        public bool success;
        public string orderId;
    }
}
