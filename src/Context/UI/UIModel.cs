using System;
using System.Collections.Generic;
using com.bribevex.Common;
using strange.extensions.context.api;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI state: the open screens, the context of each view type, the block and wait flags, the UI camera.
    /// </summary>
    public class UIModel : Singleton<UIModel>
    {
        /// <summary>
        /// View type to the context that binds it (filled by BindUIView).
        /// </summary>
        public readonly Dictionary<Type, IContext> ViewContexts = new Dictionary<Type, IContext>();

        /// <summary>
        /// The open views in the order they were opened: each full-screen view, then the pop-ups over it.
        /// </summary>
        private readonly List<UIView> _openedViews = new List<UIView>();

        /// <summary>
        /// Blocks clicks.
        /// </summary>
        public bool UIBlockRaycastShow { get; set; }

        /// <summary>
        /// Waiting for a server reply.
        /// </summary>
        public bool IsShowWaitServerResponse { get; set; }

        public Camera UI2DCamera { get; set; }

        public bool IsUIActive(UIDefine.Name name)
        {
            return this.GetView(name) != null;
        }

        /// <summary>
        /// The open view of that name, shown or hidden under a full-screen view; null if it is not open.
        /// </summary>
        public UIView GetView(UIDefine.Name name)
        {
            _openedViews.RemoveAll(view => view == null);
            return _openedViews.Find(view => view.UIName == name);
        }

        /// <summary>
        /// Puts an opened or reopened view on top. A full-screen view hides the screen below it and its pop-ups.
        /// </summary>
        public void AddView(UIView view)
        {
            _openedViews.Remove(view);
            int below = IsFullScreen(view) ? _openedViews.FindLastIndex(IsFullScreen) : -1;
            for (int i = below; below >= 0 && i < _openedViews.Count; i++)
            {
                if (_openedViews[i] != null && _openedViews[i].gameObject.activeSelf)
                {
                    _openedViews[i].Hide();
                }
            }
            _openedViews.Add(view);
        }

        public void RemoveView(UIView view)
        {
            _openedViews.Remove(view);
        }

        /// <summary>
        /// Once the top full-screen view has closed, shows the one below it again with its pop-ups.
        /// </summary>
        public void ShowTopFullScreen()
        {
            int top = _openedViews.FindLastIndex(IsFullScreen);
            if (top < 0 || _openedViews[top].gameObject.activeSelf)
            {
                return;
            }
            UIView topView = _openedViews[top];
            topView.gameObject.SetActive(true);
            topView.IsBackOpen = true;
            topView.Show();
            for (int i = top + 1; i < _openedViews.Count; i++)
            {
                if (_openedViews[i] != null)
                {
                    _openedViews[i].gameObject.SetActive(true);
                }
            }
        }

        private static bool IsFullScreen(UIView view)
        {
            return view != null && UIConfig.GetOpenType(view.UIName) == UIDefine.OpenType.FullScreen;
        }
    }
}
