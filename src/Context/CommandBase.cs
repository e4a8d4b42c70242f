using strange.extensions.command.impl;

namespace com.bribevex.Context
{
    /// <summary>
    /// Base class for all context commands.
    /// </summary>
    public abstract class CommandBase : Command
    {
    }
}
