namespace com.bribevex.Common
{
    using System;

    using UnityEngine;

    /// <summary>
    /// WeChat login: trades the auth code for the openid and player id.
    /// </summary>
    [Serializable]
    public class CGWeixinLogin : CGBallBase
    {
        public string code;
        public string gamePackage;
        public long timestamp;
        public string sign;

        public CGWeixinLogin(string _code)
        {
            this.path = MessageType.WeiXinLogin;
            this.code = _code;
            this.gamePackage = Application.identifier;
            this.timestamp = MessageManager.GetTimeStamp();
            this.sign = MessageManager.GetMd5Sign(this.code + this.gamePackage + this.timestamp + this.Md5Key);
        }
    }
}
