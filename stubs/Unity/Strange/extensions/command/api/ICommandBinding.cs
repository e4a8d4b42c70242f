// Stand-in for strange-ioc's ICommandBinding (the IoC library is not here).
namespace strange.extensions.command.api
{
    public interface ICommandBinding
    {
        ICommandBinding To<T>();
        ICommandBinding Once();
    }
}
