namespace com.bribevex.SDK
{
    /// <summary>
    /// 资源加载器基类 (assets come from Resources.Load)
    /// </summary>
    public abstract class AbstractResourceLoader
    {
    }
}
