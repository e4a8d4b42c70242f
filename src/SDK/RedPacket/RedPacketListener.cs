namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// Red packet callbacks: onInitSuccess once red packet info arrives, onOpen when a waiting red packet is opened.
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
