// Stand-in for strange-ioc's IMediationBinder (the IoC library is not here).
using System;

namespace strange.extensions.mediation.api
{
    public interface IMediationBinder
    {
        IMediationBinding Bind<T>();
        IMediationBinding Bind(Type viewType);
        void Trigger(MediationEvent evt, IView view);
    }
}
