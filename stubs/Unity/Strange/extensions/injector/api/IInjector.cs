// Stand-in for strange-ioc's IInjector (the IoC library is not here).
namespace strange.extensions.injector.api
{
    public interface IInjector
    {
    }
}
