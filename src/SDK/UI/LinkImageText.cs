using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// Mixed text and image text (links and inline images in the original); here a plain Text.
    /// </summary>
    public class LinkImageText : Text
    {
    }
}
