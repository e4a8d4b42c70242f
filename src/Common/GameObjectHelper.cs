using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// GameObject 扩展方法
    /// </summary>
    public static class GameObjectHelper
    {
        /// <summary>
        /// 设置显隐: only when it changes (no OnEnable/OnDisable otherwise); a null object is ignored.
        /// </summary>
        public static void SetActiveSilent(this GameObject go, bool active)
        {
            if (go == null || go.activeSelf == active)
            {
                return;
            }
            go.SetActive(active);
        }

        /// <summary>
        /// 销毁 (null is ignored)
        /// </summary>
        public static void Destroy(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            Object.Destroy(go);
        }

        /// <summary>
        /// 获取或添加自动注入的组件, see AutoInjectUI.TouchAutoInjectUI
        /// </summary>
        public static T TouchAutoInjectUI<T>(this GameObject go) where T : AutoInjectUI
        {
            return AutoInjectUI.TouchAutoInjectUI<T>(go);
        }
    }
}
