using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 位图字体文本: shows bmpText with bitmap-font glyphs.
    /// </summary>
    public class BmpFontText : MonoBehaviour
    {
        public string bmpText { get; set; }
    }
}
