using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// Signal that starts the login context through LoginStartCommand.
    /// </summary>
    public class LoginStartSignal : Signal
    {
    }
}
