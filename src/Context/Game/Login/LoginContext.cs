/*
 * Sets up the login context. MapBindings first ties the singleton login signal manager and model
 * to the context, with LoginStartCommand as the start command. It then binds five command signals
 * held by that signal manager to their commands and pairs the login UI view with its mediator. The
 * signals come from the singleton instance, so a dispatch on that same instance from anywhere runs
 * the bound command.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game.Login
{
    public class LoginContext : SignalMVCSContext<LoginStartSignal>
    {
        public LoginContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            // binding signal manager
            MapBindings<LoginSignalManager, LoginModel, LoginStartCommand>(
                Singleton<LoginSignalManager>.Instance, Singleton<LoginModel>.Instance);

            #region Commands

            CommandBinder.Bind(Singleton<LoginSignalManager>.Instance.CommandSignalManager.CreateHumanSignal).To<CreateHumanCommand>();
            CommandBinder.Bind(Singleton<LoginSignalManager>.Instance.CommandSignalManager.LoginEnterSignal).To<LoginEnterCommand>();
            CommandBinder.Bind(Singleton<LoginSignalManager>.Instance.CommandSignalManager.ShowReloginMessageBoxSignal).To<ShowReloginMessageBoxCommand>();
            // LoginQuitGameCommand dispatches this same signal instance, so this binding is what
            // turns a quit into a ReloginCommand run.
            CommandBinder.Bind(Singleton<LoginSignalManager>.Instance.CommandSignalManager.ReloginSignal).To<ReloginCommand>();
            CommandBinder.Bind(Singleton<LoginSignalManager>.Instance.CommandSignalManager.LoginQuitGameSignal).To<LoginQuitGameCommand>();

            #endregion
          
            // 界面绑定
            BindUIView<LoginUIView, LoginUIMediator>();
        }
    }
}
