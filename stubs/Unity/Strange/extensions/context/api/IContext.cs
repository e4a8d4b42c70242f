// Stand-in for strange-ioc's IContext (the IoC library is not here).
namespace strange.extensions.context.api
{
    public interface IContext
    {
        IContext Start();
        void AddView(object view);
        void RemoveView(object view);
        object GetContextView();
    }
}
