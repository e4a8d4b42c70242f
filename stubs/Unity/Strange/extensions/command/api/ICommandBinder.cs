// Stand-in for strange-ioc's ICommandBinder (the IoC library is not here).
namespace strange.extensions.command.api
{
    public interface ICommandBinder
    {
        /// trigger: a signal instance (or signal type).
        ICommandBinding Bind(object trigger);
        ICommandBinding Bind<T>();
    }
}
