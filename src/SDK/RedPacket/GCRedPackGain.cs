namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// Red packet claim reply (redPackGain): this claim's amount and the balance, in fen.
    /// </summary>
    [Serializable]
    public class GCRedPackGain : GCBase
    {
        public bool redPackExist;
        public float amount;
        public float redPackTotal;
    }
}
