namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// 最近一笔提现记录回包 (redPackDrawRecord): createTime 为毫秒时间戳, amount 单位为分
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
