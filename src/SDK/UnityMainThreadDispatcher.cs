namespace com.bribevex.SDK
{
    /// <summary>
    /// Main-thread dispatcher object (persistent).
    /// </summary>
    public class UnityMainThreadDispatcher : UnitySingletonPersistent<UnityMainThreadDispatcher>
    {
    }
}
