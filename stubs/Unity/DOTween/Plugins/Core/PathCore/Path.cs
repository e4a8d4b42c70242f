// Stand-in for DOTween's Path (the tween library is not here): waypoints walked at even speed, straight or Catmull-Rom.
using UnityEngine;

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
        internal readonly PathType type;
        internal readonly Vector3[] wps;

        /// Cumulative length ratio (0..1) at the start of each segment.
        private readonly float[] segmentStarts;

        internal Path(PathType type, Vector3[] wps)
        {
            this.type = type;
            this.wps = wps;
            int segments = wps.Length - 1;
            this.segmentStarts = new float[segments + 1];
            float total = 0f;
            for (int i = 0; i < segments; i++)
            {
                total += Vector3.Distance(wps[i], wps[i + 1]);
                this.segmentStarts[i + 1] = total;
            }
            for (int i = 1; i <= segments; i++)
            {
                this.segmentStarts[i] = total > 0f ? this.segmentStarts[i] / total : (float)i / segments;
            }
        }

        /// Gets the point at the travelled ratio (0..1).
        internal Vector3 GetPoint(float ratio)
        {
            int segments = this.wps.Length - 1;
            if (segments <= 0)
            {
                return this.wps.Length > 0 ? this.wps[0] : Vector3.zero;
            }
            int i = 0;
            while (i < segments - 1 && ratio > this.segmentStarts[i + 1])
            {
                i++;
            }
            float length = this.segmentStarts[i + 1] - this.segmentStarts[i];
            float t = length > 0f ? (ratio - this.segmentStarts[i]) / length : 1f;
            Vector3 p1 = this.wps[i];
            Vector3 p2 = this.wps[i + 1];
            if (this.type == PathType.Linear)
            {
                return Vector3.LerpUnclamped(p1, p2, t);
            }
            // Catmull-Rom; the end control points are the endpoints themselves
            Vector3 p0 = i > 0 ? this.wps[i - 1] : p1;
            Vector3 p3 = i + 2 <= segments ? this.wps[i + 2] : p2;
            float t2 = t * t;
            float t3 = t2 * t;
            return 0.5f * ((2f * p1) + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
        }
    }
}
