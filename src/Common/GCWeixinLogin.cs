/*
 * Adds two result flags and five account strings to the ActivityGCBase reply.
 */
namespace com.bribevex.Common
{
    using System;

    /// <summary>
    /// WeChat login reply (juniorWeixinLogin).
    /// </summary>
    [Serializable]
    public class GCWeixinLogin : ActivityGCBase
    {
        public bool success;
        /// <summary>
        /// Separate from success, so each flag needs its own check.
        /// </summary>
        public bool userInfoReqSuccess;
        public string openid;
        public string access_token;
        public string avatar;
        public string nickName;
        public string playerId;
    }
}
