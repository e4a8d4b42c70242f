// Stand-in for strange-ioc's CrossContext (the IoC library is not here): a context with an injection binder, sharing CrossContext() bindings with the others.
using strange.extensions.injector.api;
using strange.extensions.injector.impl;

namespace strange.extensions.context.impl
{
    public class CrossContext : Context
    {
        private IInjectionBinder _injectionBinder;

        public CrossContext()
        {
        }

        public CrossContext(object view) : base(view)
        {
        }

        public IInjectionBinder injectionBinder
        {
            get { return this._injectionBinder ?? (this._injectionBinder = new InjectionBinder()); }
            set { this._injectionBinder = value; }
        }

        /// The first context's cross-context bindings, shared by all contexts.
        public IInjectionBinder crossContextBinder { get; set; }

        protected override void instantiateCoreComponents()
        {
            base.instantiateCoreComponents();
            CrossContext first = firstContext as CrossContext;
            if (first != null && first != this && first.crossContextBinder != null)
            {
                this.crossContextBinder = first.crossContextBinder;
            }
            else
            {
                this.crossContextBinder = new InjectionBinder();
            }
            InjectionBinder binder = this.injectionBinder as InjectionBinder;
            if (binder != null)
            {
                binder.crossContextBinder = this.crossContextBinder as InjectionBinder;
            }
        }
    }
}
