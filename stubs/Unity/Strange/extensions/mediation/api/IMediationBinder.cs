// Stand-in for strange-ioc's IMediationBinder (the IoC library is not here).

namespace strange.extensions.mediation.api
{
    public interface IMediationBinder
    {
        IMediationBinding Bind<T>();
        void Trigger(MediationEvent evt, IView view);
    }
}
