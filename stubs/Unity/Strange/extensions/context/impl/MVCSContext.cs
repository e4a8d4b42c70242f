// Stand-in for strange-ioc's MVCSContext (the IoC library is not here): injection, signal-command and mediation binders, views get mediators.
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
    public class MVCSContext : CrossContext
    {
        public MVCSContext()
        {
        }

        public MVCSContext(MonoBehaviour view) : base(view)
        {
        }

        /// Signals trigger commands (SignalCommandBinder).
        public ICommandBinder commandBinder { get; set; }

        public IMediationBinder mediationBinder { get; set; }

        protected override void instantiateCoreComponents()
        {
            base.instantiateCoreComponents();
            this.injectionBinder.Bind<IInjectionBinder>().ToValue(this.injectionBinder);
            // Signals drive commands from the start in this stub, whereas strange's MVCSContext
            // binds an event-based command binder, so a project there has to rebind ICommandBinder
            // to SignalCommandBinder itself.
            this.commandBinder = new SignalCommandBinder { injectionBinder = this.injectionBinder };
            this.injectionBinder.Bind<ICommandBinder>().ToValue(this.commandBinder);
            this.mediationBinder = new MediationBinder { injectionBinder = this.injectionBinder };
            this.injectionBinder.Bind<IMediationBinder>().ToValue(this.mediationBinder);
        }

        public override void AddView(object view)
        {
            IView iview = view as IView;
            if (iview == null)
            {
                return;
            }
            iview.registeredWithContext = true;
            View mono = view as View;
            if (mono != null)
            {
                mono.registeredContext = this;
            }
            this.mediationBinder.Trigger(MediationEvent.AWAKE, iview);
        }

        public override void RemoveView(object view)
        {
            IView iview = view as IView;
            if (iview != null)
            {
                this.mediationBinder.Trigger(MediationEvent.DESTROYED, iview);
            }
        }
    }
}
