namespace com.bribevex.Common
{
    using System;

    /// <summary>
    /// WeChat cash-out reply (juniorWeixinCash): permit false means under review; platformMoney is in fen.
    /// </summary>
    [Serializable]
    public class GCWeChatCash : ActivityGCBase
    {
        public bool permit;
        public float platformMoney;
        public bool success;
    }
}
