// Stand-in for strange-ioc's Context (the IoC library is not here): created with its view, it starts at once.
using System.Collections.Generic;
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl
{
    public class Context : IContext
    {
        /// The first context created; views that find no context register here.
        public static IContext firstContext;

        /// Live contexts, used by views to find the ContextView above them.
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

        /// When the root object is destroyed.
        public virtual void OnRemove()
        {
            contexts.Remove(this);
            if (firstContext == this)
            {
                firstContext = null;
            }
        }

        /// Context of the first node up from transform that is some context's root object.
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
