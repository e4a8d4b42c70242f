namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// Common base of red packet replies (RedPacketManager registers reply handlers by it).
    /// </summary>
    [Serializable]
    public class GCBase
    {
        public int errorCode;
    }
}
