namespace com.bribevex.SDK
{
    /// <summary>
    /// 主线程调度对象 (常驻)
    /// </summary>
    public class UnityMainThreadDispatcher : UnitySingletonPersistent<UnityMainThreadDispatcher>
    {
    }
}
