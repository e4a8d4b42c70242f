/*
 * Base for requests to the userRelate endpoint. SendMessage returns early while
 * PromoteMessage.IsSend reports the module uninitialised. Otherwise it starts the base waiting
 * logic, logs the target in debug builds, and posts the subclass JSON to url +
 * "userRelate.htm?action=" + path. The path is also passed on, matching the type strings that
 * DispatchMessage switches on.
 */
using com.bribevex.Common;
using com.bribevex.nativecode;
using com.bribevex.SDK.Http;
using com.bribevex.SDK.RedPacket;
using System.Text;
using UnityEngine;

namespace com.bribevex.Context.Game.Promote
{
    public class CGUserRelateBase : PromoteCGBase
    {
        public override void SendMessage(int timeout = 5000)
        {
            //检查是否发送
            if (!Singleton<PromoteMessage>.Instance.IsSend())
            {
                return;
            }
            base.SendMessage(timeout);
            if (NativeCodeGlobalInterface.IsDebug())
            {
                LogManager.LogError("向服务器发送" + RedPacketManager.Instance.url + "userRelate.htm?action=" + path + JsonUtility.ToJson(this));
            }
            
            NetworkManager.SendMessage(RedPacketManager.Instance.url + "userRelate.htm?action=" + path, path, Encoding.UTF8.GetBytes(JsonUtility.ToJson(this)), timeout);
        }
    }
}
