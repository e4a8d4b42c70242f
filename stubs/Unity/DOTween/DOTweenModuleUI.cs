// Stand-in for DOTween's UI module (the tween library is not here): RectTransform tweens.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new TweenerCore<Vector2, Vector2, VectorOptions>(target, () => target.anchoredPosition, duration,
                start => ratio =>
                {
                    Vector2 value = start + (endValue - start) * ratio;
                    target.anchoredPosition = new Vector2(ShortcutExtensions.Snap(value.x, snapping), ShortcutExtensions.Snap(value.y, snapping));
                });
        }
    }
}
