namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// 随机红包回包 (redPackRand): 是否有红包可领
    /// </summary>
    [Serializable]
    public class GCRedPackRand : GCBase
    {
        public bool redPackExist;
    }
}
