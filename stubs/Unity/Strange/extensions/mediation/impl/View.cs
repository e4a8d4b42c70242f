// Stand-in for strange-ioc's View (the IoC library is not here): on Awake it registers with the nearest context above it.
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour, IView
    {
        /// 登记到的上下文 (销毁时从它移除)
        internal IContext registeredContext;

        public bool registeredWithContext { get; set; }

        /// 为 false 时不在 Awake/Start 自动登记
        public virtual bool autoRegisterWithContext { get; set; } = true;

        protected virtual void Awake()
        {
            if (this.autoRegisterWithContext && !this.registeredWithContext)
            {
                this.BubbleToContext();
            }
        }

        protected virtual void Start()
        {
            if (this.autoRegisterWithContext && !this.registeredWithContext)
            {
                this.BubbleToContext();
            }
        }

        protected virtual void OnDestroy()
        {
            IContext context = this.registeredContext;
            this.registeredContext = null;
            if (context != null)
            {
                context.RemoveView(this);
            }
        }

        /// 沿父节点找最近的 ContextView 的上下文, 找不到用 Context.firstContext
        private void BubbleToContext()
        {
            IContext context = Context.FindContext(this.transform) ?? Context.firstContext;
            if (context != null)
            {
                context.AddView(this);
            }
        }
    }
}
