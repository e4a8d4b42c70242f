using System.Collections;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 动态场景：这个游戏的场景全是界面，没有要预加载的场景物件，预加载等一帧就结束。
    /// </summary>
    public class DynamicSceneManager
    {
        public IEnumerator PreloadSceneAsync()
        {
            yield return null;
        }
    }
}
