namespace com.bribevex.Common
{
    using System.Text;

    using com.bribevex.SDK.Http;
    using com.bribevex.SDK.RedPacket;

    using UnityEngine;

    /// <summary>
    /// Common part of login/cash-out/progress/config/record requests: public fields are sent as JSON to
    /// ServerBaseURL + "ball.htm?action=" + path; the reply type is path (MessageType).
    /// </summary>
    public abstract class CGBallBase
    {
        protected string path;

        /// <summary>
        /// Fixed key used to build the sign.
        /// </summary>
        protected string Md5Key = "YOUR_SIGN_KEY";

        public void SendMessage()
        {
            NetworkManager.SendMessage(RedPacketManager.Instance.url + "ball.htm?action=" + this.path, this.path, Encoding.UTF8.GetBytes(JsonUtility.ToJson(this)), 5000);
        }
    }
}
