using strange.extensions.command.impl;

namespace com.bribevex.Context
{
    /// <summary>
    /// 所有上下文命令的基类
    /// </summary>
    public abstract class CommandBase : Command
    {
    }
}
