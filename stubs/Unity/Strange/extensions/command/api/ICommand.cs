// Stand-in for strange-ioc's ICommand (the IoC library is not here).
namespace strange.extensions.command.api
{
    public interface ICommand
    {
        void Execute();
    }
}
