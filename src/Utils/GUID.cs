namespace com.bribevex.Utils
{
    /// <summary>
    /// A GUID is a ulong; 0 means invalid (GuidGenerator numbers from 1).
    /// </summary>
    public struct GUID
    {
        public static bool IsValid(ulong guid)
        {
            return guid != 0UL;
        }
    }
}
