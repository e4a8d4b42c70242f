using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// GameObject extension methods.
    /// </summary>
    public static class GameObjectHelper
    {
        /// <summary>
        /// Sets visibility only when it changes (no OnEnable/OnDisable otherwise); a null object is ignored.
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
        /// Destroys the object (null is ignored).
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
        /// Gets or adds the auto-injected component, see AutoInjectUI.TouchAutoInjectUI.
        /// </summary>
        public static T TouchAutoInjectUI<T>(this GameObject go) where T : AutoInjectUI
        {
            return AutoInjectUI.TouchAutoInjectUI<T>(go);
        }
    }
}
