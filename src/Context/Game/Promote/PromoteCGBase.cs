/*
 * Root of every Promote request. It holds the action path and the signing key, which are protected
 * and therefore left out of JsonUtility's output. When a send starts it raises a raycast blocker.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Promote
{
    public class PromoteCGBase
    {
        protected string path;
        /// <summary>
        /// sign生成用密钥，固定
        /// </summary>
        protected string Md5Key = "YOUR_SIGN_KEY";

        public virtual void SendMessage(int timeout = 5000)
        {
            Singleton<UIModel>.Instance.UIBlockRaycastShow = true;
            // If the blocker is still up 1.5 seconds later, the waiting-for-server indicator is
            // shown as well; if the flag was cleared in the meantime, nothing more appears.
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                if (Singleton<UIModel>.Instance.UIBlockRaycastShow)
                {
                    Singleton<UIModel>.Instance.IsShowWaitServerResponse = true;
                }
            }, 1.5f);
        }
    }
}
