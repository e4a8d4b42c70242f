using System.Collections;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 在入口物体上运行协程，给不是 MonoBehaviour 的代码（模型、命令）用
    /// </summary>
    public static class ContextEntranceUtils
    {
        /// <summary>
        /// 首个真正的界面（主界面）已经显示，启动壳可以销毁
        /// </summary>
        public static bool CanShellDestory { get; set; }

        public static Coroutine StaticStartCoroutine(IEnumerator routine)
        {
            if (ContextEntrance.Instance == null)
            {
                LogManager.LogError("ContextEntranceUtils: no ContextEntrance to run the coroutine");
                return null;
            }
            return ContextEntrance.Instance.StartCoroutine(routine);
        }

        public static void StaticStopCoroutine(IEnumerator routine)
        {
            if (ContextEntrance.Instance == null || routine == null)
            {
                return;
            }
            ContextEntrance.Instance.StopCoroutine(routine);
        }
    }
}
