// Stand-in for strange-ioc's IInjectionBinder (the IoC library is not here).
using System;

namespace strange.extensions.injector.api
{
    public interface IInjectionBinder
    {
        IInjector injector { get; }
        IInjectionBinding Bind<T>();
        T GetInstance<T>();
        object GetInstance(Type key);
    }
}
