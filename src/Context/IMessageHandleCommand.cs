namespace com.bribevex.Context
{
    /// <summary>
    /// Command that handles a server message; implementers get MessageContent injected.
    /// </summary>
    public interface IMessageHandleCommand
    {
    }
}
