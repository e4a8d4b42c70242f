using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 屏幕相对设计分辨率（竖屏 1080x1920）的差别。
    /// </summary>
    public class ScreenDevice
    {
        public static Vector2 DatumResolution
        {
            get { return new Vector2(1080f, 1920f); }
        }

        /// <summary>
        /// 屏幕比设计分辨率更宽（宽高比更大，例如平板）。
        /// </summary>
        public bool IsOverScale
        {
            get { return Screen.height > 0 && (float)Screen.width / Screen.height > DatumResolution.x / DatumResolution.y; }
        }

        /// <summary>
        /// 屏幕高宽比比设计分辨率多出的部分，不会小于 0。例如 1080x2340 为 2.1667 - 1.7778 = 0.389。
        /// </summary>
        public float ScreenRatioDiff
        {
            get
            {
                if (Screen.width <= 0)
                {
                    return 0f;
                }

                float diff = (float)Screen.height / Screen.width - DatumResolution.y / DatumResolution.x;
                return diff > 0f ? diff : 0f;
            }
        }
    }
}
