// Stand-in for strange-ioc's ICommandBinder (the IoC library is not here).
namespace strange.extensions.command.api
{
    public interface ICommandBinder
    {
        /// trigger: 信号实例 (或信号类型)
        ICommandBinding Bind(object trigger);
        ICommandBinding Bind<T>();
    }
}
