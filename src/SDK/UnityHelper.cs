namespace com.bribevex.SDK
{
    /// <summary>
    /// Unity helpers.
    /// </summary>
    public static class UnityHelper
    {
    }
}
