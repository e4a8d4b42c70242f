// Stand-in for strange-ioc's IMediationBinding (the IoC library is not here).
namespace strange.extensions.mediation.api
{
    public interface IMediationBinding
    {
        IMediationBinding To<T>();
    }
}
