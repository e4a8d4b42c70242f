using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// SDK 常驻对象, 持有存档 (与 ManagerMediator.GameRecord 为同一对象)
    /// </summary>
    public class UnitySDKManager : UnitySingletonPersistent<UnitySDKManager>
    {
        public GameRecord GameRecord
        {
            get { return ManagerMediator.GameRecord; }
        }
    }
}
