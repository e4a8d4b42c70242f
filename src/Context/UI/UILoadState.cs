using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// This holds the state of one screen while it loads: which name it is, its config data, its
    /// view instance once created, and the loader that fetched its assets.
    /// </summary>
    public class UILoadState
    {
        /// <summary>
        /// UI标识
        /// </summary>
        public UIDefine.Name UIName;
        /// <summary>
        /// UI数据
        /// </summary>
        public UIConfig.UIData UIData;
        /// <summary>
        /// UI实例
        /// </summary>
        public UIView UIView;
        /// <summary>
        /// UI资源加载器
        /// </summary>
        public AbstractResourceLoader UIResourceLoader;
        /// <summary>
        /// 释放加载状态资源
        /// </summary>
        public void DoDispose()
        {
            // The view may still be null if the release comes before loading has produced an
            // instance. In that case there is nothing to close, so the method just returns.
            if (null == UIView)
            {
                return;
            }
            // Only the view is torn down here. UIResourceLoader and the other fields keep their
            // values after this call.
            UIView.DestroyUI();
        }
    }
}
