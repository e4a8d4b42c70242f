using System;
using System.Collections.Generic;
using com.bribevex.Common;
using strange.extensions.context.api;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面状态：打开着的界面、界面类型属于哪个上下文、遮罩和等待标志、界面相机。
    /// </summary>
    public class UIModel : Singleton<UIModel>
    {
        /// <summary>
        /// 界面类型 -> 绑定它的上下文（BindUIView 填写）
        /// </summary>
        public readonly Dictionary<Type, IContext> ViewContexts = new Dictionary<Type, IContext>();

        private readonly Dictionary<UIDefine.Name, UIView> _openedViews = new Dictionary<UIDefine.Name, UIView>();

        /// <summary>
        /// 遮罩（挡住点击）
        /// </summary>
        public bool UIBlockRaycastShow { get; set; }

        /// <summary>
        /// 等待服务器回复
        /// </summary>
        public bool IsShowWaitServerResponse { get; set; }

        public Camera UI2DCamera { get; set; }

        public bool IsUIActive(UIDefine.Name name)
        {
            UIView view = this.GetView(name);
            return view != null && view.gameObject.activeSelf;
        }

        /// <summary>
        /// 打开着的界面，没有则为 null
        /// </summary>
        public UIView GetView(UIDefine.Name name)
        {
            UIView view;
            if (!_openedViews.TryGetValue(name, out view))
            {
                return null;
            }
            if (view == null)
            {
                _openedViews.Remove(name);
                return null;
            }
            return view;
        }

        public void AddView(UIView view)
        {
            _openedViews[view.UIName] = view;
        }

        public void RemoveView(UIView view)
        {
            UIView opened;
            if (_openedViews.TryGetValue(view.UIName, out opened) && opened == view)
            {
                _openedViews.Remove(view.UIName);
            }
        }
    }
}
