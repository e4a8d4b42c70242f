namespace com.bribevex.Common
{
    using System;

    using UnityEngine;

    /// <summary>
    /// 微信登录: 用授权码换 openid 与玩家 id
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
