namespace com.bribevex.Common
{
    /// <summary>
    /// GuidGenerator 按类型分开编号。
    /// </summary>
    public enum ObjectType
    {
        GroupId = 1,
    }
}
