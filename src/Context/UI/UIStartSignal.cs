using strange.extensions.signal.impl;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Start signal of the UI context (no start command).
    /// </summary>
    public class UIStartSignal : Signal
    {
    }
}
