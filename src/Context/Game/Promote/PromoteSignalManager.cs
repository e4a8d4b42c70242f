namespace com.bribevex.Context.Game.Promote
{
    using com.bribevex.Common;
    using strange.extensions.signal.impl;

    /// <summary>
    /// Signal holder for promote. It has no signals yet.
    /// </summary>
    public partial class PromoteSignalManager : Singleton<PromoteSignalManager>
    {
        public partial class CommandManager
        {
        }

        public partial class ServiceManager
        {
        }

        public partial class ViewManager
        {
        }
    }
}
