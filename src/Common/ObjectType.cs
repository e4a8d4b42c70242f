namespace com.bribevex.Common
{
    /// <summary>
    /// GuidGenerator numbers each type separately.
    /// </summary>
    public enum ObjectType
    {
        GroupId = 1,
    }
}
