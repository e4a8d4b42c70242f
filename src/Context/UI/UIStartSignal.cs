using strange.extensions.signal.impl;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面上下文的启动信号（没有启动命令）
    /// </summary>
    public class UIStartSignal : Signal
    {
    }
}
