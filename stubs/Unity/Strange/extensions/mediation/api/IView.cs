// Stand-in for strange-ioc's IView (the IoC library is not here).
namespace strange.extensions.mediation.api
{
    public interface IView
    {
        /// 已经在某个上下文登记过
        bool registeredWithContext { get; set; }
    }
}
