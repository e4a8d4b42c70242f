/*
 * Wires the UI context. The context view becomes the injected UIRoot, each UISignalManager signal
 * runs its command on dispatch, and every message box view type gets the same mediator.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI context: binds UISignalManager's signals to the open, close, prompt and message box commands, and the
    /// message box views. Created first at start.
    /// </summary>
    public class UIContext : SignalMVCSContext<UIStartSignal>
    {
        public UIContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            // OpenUICommand parents screens whose view type has no entry in UIModel.ViewContexts
            // under this root, and ShowPromptCommand puts its Prompt here.
            InjectionBinder.Bind<UIRoot>().ToValue(GetContextView());

            #region Commands

            CommandBinder.Bind(Singleton<UISignalManager>.Instance.OpenUISignal).To<OpenUICommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.CloseUISignal).To<CloseUICommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ShowPromptSignal).To<ShowPromptCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.OpenMessageBoxSignal).To<OpenMessageBoxCommand>();

            #endregion

            // Message boxes
            BindUIView<MessageBoxUIView, MessageBoxUIMediator>();
            // Each subclass is bound on its own to the same mediator, which takes View as the base
            // MessageBoxUIView, so one set of button actions serves them all.
            BindUIView<MessageBox1UIView, MessageBoxUIMediator>();
            BindUIView<MessageBox2UIView, MessageBoxUIMediator>();
            BindUIView<MessageBox3UIView, MessageBoxUIMediator>();
            BindUIView<MessageTextBoxUIView, MessageBoxUIMediator>();
            BindUIView<MessageBoxBuyUIView, MessageBoxUIMediator>();
            BindUIView<MessageBoxConnectionUIView, MessageBoxUIMediator>();
        }
    }
}
