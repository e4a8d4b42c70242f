// Stand-in for strange-ioc's IView (the IoC library is not here).
namespace strange.extensions.mediation.api
{
    public interface IView
    {
        /// Already registered with some context.
        bool registeredWithContext { get; set; }
    }
}
