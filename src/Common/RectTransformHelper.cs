using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// RectTransform extension methods.
    /// </summary>
    public static class RectTransformHelper
    {
        /// <summary>
        /// Stacks the children top to bottom: each active child's top edge goes where the previous one ended; with
        /// isResizeSelf the height becomes the children's total.
        /// </summary>
        public static void SortChildrenPositionVertically(this RectTransform rectTransform, bool isResizeSelf)
        {
            float top = 0;
            for (int i = 0; i < rectTransform.childCount; i++)
            {
                RectTransform child = rectTransform.GetChild(i) as RectTransform;
                if (child == null || !child.gameObject.activeSelf)
                {
                    continue;
                }
                float height = child.rect.height;
                child.anchoredPosition = new Vector2(child.anchoredPosition.x, -top - (1 - child.pivot.y) * height);
                top += height;
            }
            if (isResizeSelf)
            {
                rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, top);
            }
        }

        private const string GreyMaterialPath = "Materials/UIGrey";

        /// <summary>
        /// Greys out: every Graphic under it (inactive ones included) gets the grey material, or back to
        /// the default one.
        /// </summary>
        public static void MakeGrey(this RectTransform rectTransform, bool isGrey)
        {
            Material material = isGrey ? Resources.Load<Material>(GreyMaterialPath) : null;
            foreach (Graphic graphic in rectTransform.gameObject.GetComponentsInChildren<Graphic>(true))
            {
                graphic.material = material;
            }
        }

        /// <summary>
        /// Progress bar: the width becomes width * value / total (clamped to 0..width).
        /// </summary>
        public static void SetProgress(this RectTransform rectTransform, float value, float total, float width)
        {
            float progress = total > 0 ? Mathf.Clamp01(value / total) : 0;
            rectTransform.sizeDelta = new Vector2(width * progress, rectTransform.sizeDelta.y);
        }
    }
}
