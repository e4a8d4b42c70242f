namespace com.bribevex.Common
{
    using System.Text;

    using com.bribevex.SDK.Http;
    using com.bribevex.SDK.RedPacket;

    using UnityEngine;

    /// <summary>
    /// 登录/提现/进度/配置/记录请求的公共部分: 公有字段作为 JSON 发到
    /// ServerBaseURL + "ball.htm?action=" + path, 回包类型即 path (MessageType)
    /// </summary>
    public abstract class CGBallBase
    {
        protected string path;

        /// <summary>
        /// sign生成用密钥，固定
        /// </summary>
        protected string Md5Key = "YOUR_SIGN_KEY";

        public void SendMessage()
        {
            NetworkManager.SendMessage(RedPacketManager.Instance.url + "ball.htm?action=" + this.path, this.path, Encoding.UTF8.GetBytes(JsonUtility.ToJson(this)), 5000);
        }
    }
}
