using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 设备平台操作
    /// </summary>
    public class PlatformDevice : MonoBehaviour
    {
        public void QuitApp()
        {
            Application.Quit();
        }
    }
}
