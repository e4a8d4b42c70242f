// Stand-in for strange-ioc's IInjector (the IoC library is not here).
namespace strange.extensions.injector.api
{
    public interface IInjector
    {
        /// 填充 target 上所有 [Inject] 成员, 返回 target
        object Inject(object target);
    }
}
