namespace com.bribevex.SDK
{
    /// <summary>
    /// Unity 工具类
    /// </summary>
    public static class UnityHelper
    {
    }
}
