using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面信号：打开、关闭、提示、弹框。由界面上下文绑定到对应命令。
    /// </summary>
    public class UISignalManager : Singleton<UISignalManager>
    {
        public readonly Signal<OpenUICommand.CommandParam> OpenUISignal = new Signal<OpenUICommand.CommandParam>();
        public readonly Signal<UIDefine.Name> CloseUISignal = new Signal<UIDefine.Name>();
        public readonly Signal<string> ShowPromptSignal = new Signal<string>();
        public readonly Signal<OpenMessageBoxCommand.CommandParam> OpenMessageBoxSignal = new Signal<OpenMessageBoxCommand.CommandParam>();
    }
}
