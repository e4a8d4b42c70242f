// Stand-in for strange-ioc's IInjectionBinding (the IoC library is not here).

namespace strange.extensions.injector.api
{
    public interface IInjectionBinding
    {
        IInjectionBinding ToValue(object value);
        IInjectionBinding ToSingleton();
    }
}
