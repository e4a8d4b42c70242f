// Stand-in for strange-ioc's View (the IoC library is not here): on Awake it registers with the nearest context above it.
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour, IView
    {
        /// The context it registered with (removed from it on destroy).
        internal IContext registeredContext;

        public bool registeredWithContext { get; set; }

        /// When false, it does not register itself in Awake/Start.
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

        /// Finds the nearest ContextView's context up the parents, else uses Context.firstContext.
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
