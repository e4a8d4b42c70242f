namespace com.bribevex.Common
{
    /// <summary>
    /// Lifecycle interface of model singletons; Init is called when a context first maps the model.
    /// </summary>
    public interface IModelSingleton
    {
        void Init();
    }
}
