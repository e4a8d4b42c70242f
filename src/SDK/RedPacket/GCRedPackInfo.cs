namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// Red packet info reply (redPackInfo): balance redPackTotal is in fen, id is the player id.
    /// </summary>
    [Serializable]
    public class GCRedPackInfo : GCBase
    {
        public bool redPackExist;
        public float redPackTotal;
        public string id;
    }
}
