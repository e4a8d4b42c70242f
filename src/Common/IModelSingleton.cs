namespace com.bribevex.Common
{
    /// <summary>
    /// 模型单例的生命周期接口；Init 在上下文第一次映射该模型时调用。
    /// </summary>
    public interface IModelSingleton
    {
        void Init();
    }
}
