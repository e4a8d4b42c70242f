using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// Bitmap font text: shows bmpText with bitmap-font glyphs.
    /// </summary>
    public class BmpFontText : MonoBehaviour
    {
        public string bmpText { get; set; }
    }
}
