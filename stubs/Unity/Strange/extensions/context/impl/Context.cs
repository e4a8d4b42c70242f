// Stand-in for strange-ioc's Context (the IoC library is not here): created with its view, it starts at once.
using System.Collections.Generic;
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl
{
    public class Context : IContext
    {
        /// 第一个创建的上下文, 找不到上下文的视图登记到这里
        public static IContext firstContext;

        /// 活着的上下文, 视图据此找它上面的 ContextView
        private static readonly List<Context> contexts = new List<Context>();

        public object contextView { get; set; }

        public Context()
        {
        }

        public Context(object view)
        {
            if (firstContext == null || IsGone(firstContext.GetContextView()))
            {
                firstContext = this;
            }
            this.contextView = view;
            ContextView holder = view as ContextView;
            if (holder != null)
            {
                holder.context = this;
            }
            contexts.Add(this);
            this.Start();
        }

        public virtual IContext Start()
        {
            this.instantiateCoreComponents();
            this.mapBindings();
            this.postBindings();
            this.Launch();
            return this;
        }

        protected virtual void instantiateCoreComponents()
        {
        }

        protected virtual void mapBindings()
        {
        }

        protected virtual void postBindings()
        {
        }

        protected virtual void Launch()
        {
        }

        public virtual void AddView(object view)
        {
        }

        public virtual void RemoveView(object view)
        {
        }

        public virtual object GetContextView()
        {
            return this.contextView;
        }

        /// 根物体销毁时
        public virtual void OnRemove()
        {
            contexts.Remove(this);
            if (firstContext == this)
            {
                firstContext = null;
            }
        }

        /// 从 transform 往上, 第一个是某个上下文根物体的节点的上下文
        public static IContext FindContext(Transform transform)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                for (int i = contexts.Count - 1; i >= 0; i--)
                {
                    GameObject root = ViewObject(contexts[i].contextView);
                    if (root != null && root == t.gameObject)
                    {
                        return contexts[i];
                    }
                }
            }
            return null;
        }

        protected static GameObject ViewObject(object view)
        {
            Component component = view as Component;
            if (component != null)
            {
                return component.gameObject;
            }
            return view as GameObject;
        }

        private static bool IsGone(object view)
        {
            Object unityObject = view as Object;
            return view == null || (!ReferenceEquals(unityObject, null) && unityObject == null);
        }
    }
}
