// Stand-in for strange-ioc's ContextKeys (the IoC library is not here): names of the context's own injections.
namespace strange.extensions.context.api
{
    public enum ContextKeys
    {
        /// IContext: 当前上下文
        CONTEXT,
        /// GameObject: 上下文的根物体
        CONTEXT_VIEW
    }
}
