namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// 红包回包的公共基类 (RedPacketManager 按它登记回包处理)
    /// </summary>
    [Serializable]
    public class GCBase
    {
        public int errorCode;
    }
}
