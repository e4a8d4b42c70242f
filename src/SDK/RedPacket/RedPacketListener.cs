namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// 红包回调: 收到红包信息后 onInitSuccess, 点开等待中的红包时 onOpen
    /// </summary>
    public class RedPacketListener
    {
        public virtual void onInitSuccess()
        {
        }

        public virtual void onOpen()
        {
        }
    }
}
