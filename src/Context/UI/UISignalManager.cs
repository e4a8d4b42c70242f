using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI signals: open, close, prompt, message box; the UI context binds them to their commands.
    /// </summary>
    public class UISignalManager : Singleton<UISignalManager>
    {
        public readonly Signal<OpenUICommand.CommandParam> OpenUISignal = new Signal<OpenUICommand.CommandParam>();
        public readonly Signal<UIDefine.Name> CloseUISignal = new Signal<UIDefine.Name>();
        public readonly Signal<string> ShowPromptSignal = new Signal<string>();
        public readonly Signal<OpenMessageBoxCommand.CommandParam> OpenMessageBoxSignal = new Signal<OpenMessageBoxCommand.CommandParam>();
    }
}
