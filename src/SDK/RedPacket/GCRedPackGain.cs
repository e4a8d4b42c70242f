namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// 领红包回包 (redPackGain): 本次金额与余额, 单位为分
    /// </summary>
    [Serializable]
    public class GCRedPackGain : GCBase
    {
        public bool redPackExist;
        public float amount;
        public float redPackTotal;
    }
}
