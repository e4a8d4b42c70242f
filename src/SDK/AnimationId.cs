namespace com.bribevex.SDK
{
    /// <summary>
    /// Model animation ids (preloaded by UDFAnimation).
    /// </summary>
    public enum AnimationId
    {
        Stand,
        Walk,
        Stop,
        Turn,
    }
}
