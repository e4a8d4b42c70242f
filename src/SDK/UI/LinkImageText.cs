using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 图文混排文本 (links and inline images in the original); here a plain Text.
    /// </summary>
    public class LinkImageText : Text
    {
    }
}
