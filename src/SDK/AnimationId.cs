namespace com.bribevex.SDK
{
    /// <summary>
    /// 模型动作编号（UDFAnimation 预加载用）。
    /// </summary>
    public enum AnimationId
    {
        Stand,
        Walk,
        Stop,
        Turn,
    }
}
