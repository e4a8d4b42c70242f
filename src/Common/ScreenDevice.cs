using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// How the screen differs from the design resolution (portrait 1080x1920).
    /// </summary>
    public class ScreenDevice
    {
        public static Vector2 DatumResolution
        {
            get { return new Vector2(1080f, 1920f); }
        }

        /// <summary>
        /// The screen is wider than the design resolution (larger aspect ratio, e.g. a tablet).
        /// </summary>
        public bool IsOverScale
        {
            get { return Screen.height > 0 && (float)Screen.width / Screen.height > DatumResolution.x / DatumResolution.y; }
        }

        /// <summary>
        /// How far the screen's height-to-width ratio exceeds the design one, never below 0. E.g. 1080x2340 gives 2.1667 - 1.7778 = 0.389.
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
