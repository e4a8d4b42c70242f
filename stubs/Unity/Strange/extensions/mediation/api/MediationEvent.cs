// Stand-in for strange-ioc's MediationEvent (the IoC library is not here).
namespace strange.extensions.mediation.api
{
    public enum MediationEvent
    {
        AWAKE,
        DESTROYED
    }
}
