using System.Collections;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Dynamic scenes: this game's scenes are all UI with no scene objects to preload, so preloading just waits one frame.
    /// </summary>
    public class DynamicSceneManager
    {
        public IEnumerator PreloadSceneAsync()
        {
            yield return null;
        }
    }
}
