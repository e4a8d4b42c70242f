using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Persistent SDK object holding the save (the same object as ManagerMediator.GameRecord).
    /// </summary>
    public class UnitySDKManager : UnitySingletonPersistent<UnitySDKManager>
    {
        public GameRecord GameRecord
        {
            get { return ManagerMediator.GameRecord; }
        }
    }
}
