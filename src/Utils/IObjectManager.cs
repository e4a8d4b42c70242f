namespace com.bribevex.Utils
{
    /// <summary>
    /// Marker interface of object managers (implemented by ObjectManager).
    /// </summary>
    public interface IObjectManager
    {
    }
}
