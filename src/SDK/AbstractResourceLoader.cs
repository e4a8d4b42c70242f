namespace com.bribevex.SDK
{
    /// <summary>
    /// Base class of resource loaders (assets come from Resources.Load)
    /// </summary>
    public abstract class AbstractResourceLoader
    {
    }
}
