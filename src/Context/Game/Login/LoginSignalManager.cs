namespace com.bribevex.Context.Game.Login
{
    using com.bribevex.Common;
    using strange.extensions.signal.impl;

    /// <summary>
    /// Holds the login signals; LoginContext binds each command signal to its command.
    /// </summary>
    public class LoginSignalManager : Singleton<LoginSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();

        public class CommandManager
        {
            /// <summary>
            /// Template id, name (CreateHumanCommand).
            /// </summary>
            public readonly Signal<int, string> CreateHumanSignal = new Signal<int, string>();
            /// <summary>
            /// isDefault (LoginEnterCommand)
            /// </summary>
            public readonly Signal<bool> LoginEnterSignal = new Signal<bool>();
            public readonly Signal ShowReloginMessageBoxSignal = new Signal();
            public readonly Signal ReloginSignal = new Signal();
            public readonly Signal LoginQuitGameSignal = new Signal();
        }
    }
}
