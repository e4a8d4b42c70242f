using System.Collections.Generic;
using com.bribevex.Context;
using com.bribevex.Context.UI;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Signal-driven MVCS context: subclasses map signal managers, models, commands and views in MapBindings;
    /// on start the context dispatches TStartSignal, which runs the bound start command (only once).
    /// </summary>
    public abstract class SignalMVCSContext<TStartSignal> : MVCSContext where TStartSignal : Signal
    {
        /// <summary>
        /// Models that have already run Init; each model runs Init only once.
        /// </summary>
        private static readonly HashSet<IModelSingleton> _initedModels = new HashSet<IModelSingleton>();

        public SignalMVCSContext(MonoBehaviour view) : base(view)
        {
        }

        public ICommandBinder CommandBinder
        {
            get { return base.commandBinder; }
        }

        public IInjectionBinder InjectionBinder
        {
            get { return base.injectionBinder; }
        }

        protected override void mapBindings()
        {
            base.mapBindings();
            // UI signals and the UI model are global singletons, so every context injects the same instance
            base.injectionBinder.Bind<UISignalManager>().ToValue(Singleton<UISignalManager>.Instance);
            base.injectionBinder.Bind<UIModel>().ToValue(Singleton<UIModel>.Instance);
            this.MapBindings();
        }

        protected override void Launch()
        {
            base.Launch();
            base.injectionBinder.GetInstance<TStartSignal>().Dispatch();
        }

        protected abstract void MapBindings();

        /// <summary>
        /// Maps signal managers and models (the given singletons are what gets injected); a model runs Init on its first mapping,
        /// and the start signal is bound to the start command only once (Once), so a context that dispatches its start signal again does not rerun it.
        /// </summary>
        protected void MapBindings<TSignalManager, TModel, TStartCommand>(TSignalManager signalManager, TModel model) where TStartCommand : Command
        {
            base.injectionBinder.Bind<TSignalManager>().ToValue(signalManager);
            base.injectionBinder.Bind<TModel>().ToValue(model);
            base.injectionBinder.Bind<TStartSignal>().ToSingleton();
            IModelSingleton modelSingleton = model as IModelSingleton;
            if (modelSingleton != null && _initedModels.Add(modelSingleton))
            {
                modelSingleton.Init();
            }
            base.commandBinder.Bind<TStartSignal>().To<TStartCommand>().Once();
        }

        /// <summary>
        /// Binds a view to its mediator and records which context the view type belongs to; OpenUICommand puts the view under that context.
        /// </summary>
        protected void BindUIView<TView, TMediator>() where TView : UIView where TMediator : UIMediator
        {
            base.mediationBinder.Bind<TView>().To<TMediator>();
            Singleton<UIModel>.Instance.ViewContexts[typeof(TView)] = this;
        }
    }
}
