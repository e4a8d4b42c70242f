// Stand-in for strange-ioc's Command (the IoC library is not here): one run per dispatch of its signal.
using strange.extensions.command.api;

namespace strange.extensions.command.impl
{
    public class Command : ICommand
    {
        public virtual void Execute()
        {
        }
    }
}
