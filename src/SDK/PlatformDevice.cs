using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Device platform operations.
    /// </summary>
    public class PlatformDevice : MonoBehaviour
    {
        public void QuitApp()
        {
            Application.Quit();
        }
    }
}
