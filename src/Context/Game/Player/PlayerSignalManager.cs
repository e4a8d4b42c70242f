/*
 * Singleton holding the player context's signals, split into command, view and service groups.
 * Each group is a single readonly instance created along with the singleton, and all three group
 * classes are empty.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Player
{
    public class PlayerSignalManager : Singleton<PlayerSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        public class CommandManager
        {
        }

        public class ViewManager
        {
        }

        public class ServiceManager
        {
        }
    }
}
