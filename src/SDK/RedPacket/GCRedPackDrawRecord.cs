namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// Latest withdrawal record reply (redPackDrawRecord): createTime is a millisecond timestamp, amount is in fen.
    /// </summary>
    [Serializable]
    public class GCRedPackDrawRecord : GCBase
    {
        public bool recordExist;
        public double createTime;
        public int amount;
        public string orderId;
        public bool completed;
    }
}
