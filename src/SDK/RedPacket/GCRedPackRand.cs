namespace com.bribevex.SDK.RedPacket
{
    using System;

    /// <summary>
    /// Random red packet reply (redPackRand): whether a red packet can be claimed.
    /// </summary>
    [Serializable]
    public class GCRedPackRand : GCBase
    {
        public bool redPackExist;
    }
}
