namespace com.bribevex.Context.Game.Promote
{
    using com.bribevex.Common;
    using strange.extensions.signal.impl;

    /// <summary>
    /// Signal holder for promote. It has no signals yet.
    /// </summary>
    public class PromoteSignalManager : Singleton<PromoteSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        public class CommandManager
        {
        }

        public class ServiceManager
        {
        }

        public class ViewManager
        {
        }
    }
}
