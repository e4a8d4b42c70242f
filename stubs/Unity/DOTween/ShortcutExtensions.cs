// Stand-in for DOTween's ShortcutExtensions (the tween library is not here): the Transform tweens the game uses.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return VectorTween(target, () => target.localScale, x => target.localScale = x, endValue, duration, false);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return VectorTween(target, () => target.position, x => target.position = x, endValue, duration, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return VectorTween(target, () => target.localPosition, x => target.localPosition = x, endValue, duration, snapping);
        }

        /// Moves only y; x/z take their current values each frame.
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            DOGetter<Vector3> getter = () => target.localPosition;
            DOSetter<Vector3> setter = x => target.localPosition = x;
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, getter, duration,
                start => ratio =>
                {
                    Vector3 current = getter();
                    current.y = Snap(start.y + (endValue - start.y) * ratio, snapping);
                    setter(current);
                });
        }

        /// endValue is world Euler angles; Fast takes the shortest angle, FastBeyond360 the full difference.
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            DOSetter<Quaternion> setter = x => target.rotation = x;
            return new TweenerCore<Quaternion, Vector3, QuaternionOptions>(target, () => target.rotation, duration,
                start =>
                {
                    Vector3 from = start.eulerAngles;
                    Vector3 change = endValue - from;
                    if (mode == RotateMode.Fast)
                    {
                        change = new Vector3(Wrap180(change.x), Wrap180(change.y), Wrap180(change.z));
                    }
                    return ratio => setter(Quaternion.Euler(from + change * ratio));
                });
        }

        /// The path starts at the current localPosition and passes the points of path in order.
        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            DOSetter<Vector3> setter = x => target.localPosition = x;
            return new TweenerCore<Vector3, Path, PathOptions>(target, () => target.localPosition, duration,
                start =>
                {
                    Vector3[] wps = new Vector3[path.Length + 1];
                    wps[0] = start;
                    Array.Copy(path, 0, wps, 1, path.Length);
                    // In this stub, pathMode, resolution and gizmoColor go unused. DOTween uses
                    // resolution to subdivide curved paths so that they move at an even speed.
                    // Here Path weighs each segment only by the straight distance between its
                    // waypoints, so speed along a CatmullRom curve can vary.
                    Path full = new Path(pathType, wps);
                    return ratio => setter(full.GetPoint(ratio));
                });
        }

        internal static TweenerCore<Vector3, Vector3, VectorOptions> VectorTween(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, bool snapping)
        {
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, getter, duration,
                start => ratio =>
                {
                    Vector3 value = start + (endValue - start) * ratio;
                    setter(snapping ? new Vector3(Mathf.Round(value.x), Mathf.Round(value.y), Mathf.Round(value.z)) : value);
                });
        }

        internal static float Snap(float value, bool snapping)
        {
            return snapping ? Mathf.Round(value) : value;
        }

        private static float Wrap180(float angle)
        {
            angle %= 360f;
            if (angle > 180f)
            {
                angle -= 360f;
            }
            else if (angle < -180f)
            {
                angle += 360f;
            }
            return angle;
        }
    }
}
