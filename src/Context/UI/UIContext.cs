using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面上下文：把 UISignalManager 的信号绑定到打开、关闭、提示、弹框命令，并绑定通用弹框界面。
    /// 启动时最先创建。
    /// </summary>
    public class UIContext : SignalMVCSContext<UIStartSignal>
    {
        public UIContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            InjectionBinder.Bind<UIRoot>().ToValue(GetContextView());

            #region Commands

            CommandBinder.Bind(Singleton<UISignalManager>.Instance.OpenUISignal).To<OpenUICommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.CloseUISignal).To<CloseUICommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ShowPromptSignal).To<ShowPromptCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.OpenMessageBoxSignal).To<OpenMessageBoxCommand>();

            #endregion

            // 弹框界面
            BindUIView<MessageBoxUIView, MessageBoxUIMediator>();
            BindUIView<MessageBox1UIView, MessageBoxUIMediator>();
            BindUIView<MessageBox2UIView, MessageBoxUIMediator>();
            BindUIView<MessageBox3UIView, MessageBoxUIMediator>();
            BindUIView<MessageTextBoxUIView, MessageBoxUIMediator>();
            BindUIView<MessageBoxBuyUIView, MessageBoxUIMediator>();
            BindUIView<MessageBoxConnectionUIView, MessageBoxUIMediator>();
        }
    }
}
