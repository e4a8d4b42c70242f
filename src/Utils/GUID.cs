namespace com.bribevex.Utils
{
    /// <summary>
    /// GUID 是 ulong，0 表示无效（GuidGenerator 从 1 开始编号）。
    /// </summary>
    public struct GUID
    {
        public static bool IsValid(ulong guid)
        {
            return guid != 0UL;
        }
    }
}
