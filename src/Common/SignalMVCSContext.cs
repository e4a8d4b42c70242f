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
    /// 以信号驱动的 MVCS 上下文：子类在 MapBindings 里映射信号管理器、模型、命令和界面；
    /// 上下文启动时派发 TStartSignal，运行绑定的启动命令（只运行一次）。
    /// </summary>
    public abstract class SignalMVCSContext<TStartSignal> : MVCSContext where TStartSignal : Signal
    {
        /// <summary>
        /// 已经 Init 过的模型，同一个模型只 Init 一次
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
            // 界面信号和界面模型是全局单例，各上下文注入的都是同一个实例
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
        /// 映射信号管理器和模型（注入的就是传入的单例），模型第一次映射时 Init，
        /// 启动信号绑定启动命令。启动命令只绑定一次（Once），自己再派发启动信号的上下文不会重复运行它。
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
        /// 界面绑定中介，并记下界面类型属于哪个上下文，OpenUICommand 把界面挂到这个上下文下
        /// </summary>
        protected void BindUIView<TView, TMediator>() where TView : UIView where TMediator : UIMediator
        {
            base.mediationBinder.Bind<TView>().To<TMediator>();
            Singleton<UIModel>.Instance.ViewContexts[typeof(TView)] = this;
        }
    }
}
