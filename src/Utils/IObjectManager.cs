namespace com.bribevex.Utils
{
    /// <summary>
    /// 对象管理器的标记接口（实现见 ObjectManager）。
    /// </summary>
    public interface IObjectManager
    {
    }
}
