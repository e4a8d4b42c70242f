namespace com.bribevex.Common
{
    using System;

    /// <summary>
    /// 微信提现回包 (juniorWeixinCash): permit 为假即审核中; platformMoney 单位为分
    /// </summary>
    [Serializable]
    public class GCWeChatCash : ActivityGCBase
    {
        public bool permit;
        public float platformMoney;
        public bool success;
    }
}
