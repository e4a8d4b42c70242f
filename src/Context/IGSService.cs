namespace com.bribevex.Context
{
    /// <summary>
    /// Game service interface injected into commands; it has no members yet.
    /// </summary>
    public interface IGSService
    {
    }
}
