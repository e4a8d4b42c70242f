using com.bribevex.Common;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>
    /// Data of the phone-credit chip activity.
    /// </summary>
    public class ActivityModel : Singleton<ActivityModel>
    {
        /// <summary>
        /// Time of the last phone-credit sign-in (ms).
        /// </summary>
        public long phoneSignMs;
        /// <summary>
        /// Lottery draws left.
        /// </summary>
        public int HaveChouJiangTimes;
    }
}
