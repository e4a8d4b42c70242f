/*
 * Holds one shared DeviceInfo, created on the first read of Instance and returned on every later
 * read.
 */
namespace com.bribevex.SDK
{
    /// <summary>
    /// Device information.
    /// </summary>
    public class DeviceInfo
    {
        private static DeviceInfo _instance;

        public static DeviceInfo Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new DeviceInfo();
                }
                return _instance;
            }
        }
    }
}
