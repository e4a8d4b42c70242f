// Stand-in for UnityEngine.RectTransform (the engine is not here): anchors, pivot and size over Transform; every GameObject has one.
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Edge
        {
            Left = 0,
            Right = 1,
            Top = 2,
            Bottom = 3
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        [NonSerialized] private Vector2 anchorMinValue = new Vector2(0.5f, 0.5f);
        [NonSerialized] private Vector2 anchorMaxValue = new Vector2(0.5f, 0.5f);
        [NonSerialized] private Vector2 pivotValue = new Vector2(0.5f, 0.5f);
        [NonSerialized] private Vector2 sizeDeltaValue = new Vector2(100f, 100f);

        internal RectTransform()
        {
        }

        public Vector2 anchorMin
        {
            get { return this.anchorMinValue; }
            set { this.anchorMinValue = value; }
        }

        public Vector2 anchorMax
        {
            get { return this.anchorMaxValue; }
            set { this.anchorMaxValue = value; }
        }

        public Vector2 pivot
        {
            get { return this.pivotValue; }
            set { this.pivotValue = value; }
        }

        public Vector2 sizeDelta
        {
            get { return this.sizeDeltaValue; }
            set { this.sizeDeltaValue = value; }
        }

        // the parent's rect (zero for a root)
        private Rect ParentRect
        {
            get { return this.parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f); }
        }

        // where anchoredPosition is measured from, in the parent's space
        private Vector2 AnchorReference
        {
            get
            {
                Rect pr = this.ParentRect;
                Vector2 a = this.anchorMinValue + Vector2.Scale(this.anchorMaxValue - this.anchorMinValue, this.pivotValue);
                return pr.min + Vector2.Scale(pr.size, a);
            }
        }

        public Vector2 anchoredPosition
        {
            get
            {
                Vector3 p = this.localPosition;
                return new Vector2(p.x, p.y) - this.AnchorReference;
            }
            set
            {
                Vector2 r = this.AnchorReference;
                this.localPosition = new Vector3(value.x + r.x, value.y + r.y, this.localPosition.z);
            }
        }

        public Vector3 anchoredPosition3D
        {
            get
            {
                Vector2 a = this.anchoredPosition;
                return new Vector3(a.x, a.y, this.localPosition.z);
            }
            set
            {
                this.anchoredPosition = new Vector2(value.x, value.y);
                Vector3 p = this.localPosition;
                this.localPosition = new Vector3(p.x, p.y, value.z);
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = Vector2.Scale(this.ParentRect.size, this.anchorMaxValue - this.anchorMinValue) + this.sizeDeltaValue;
                return new Rect(-this.pivotValue.x * size.x, -this.pivotValue.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get { return this.anchoredPosition - Vector2.Scale(this.sizeDeltaValue, this.pivotValue); }
            set
            {
                Vector2 offset = value - this.offsetMin;
                this.sizeDeltaValue -= offset;
                this.anchoredPosition += Vector2.Scale(offset, Vector2.one - this.pivotValue);
            }
        }

        public Vector2 offsetMax
        {
            get { return this.anchoredPosition + Vector2.Scale(this.sizeDeltaValue, Vector2.one - this.pivotValue); }
            set
            {
                Vector2 offset = value - this.offsetMax;
                this.sizeDeltaValue += offset;
                this.anchoredPosition += Vector2.Scale(offset, this.pivotValue);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 parentSize = this.ParentRect.size;
            int i = (int)axis;
            Vector2 d = this.sizeDeltaValue;
            d[i] = size - parentSize[i] * (this.anchorMaxValue[i] - this.anchorMinValue[i]);
            this.sizeDeltaValue = d;
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            float anchor = end ? 1f : 0f;
            Vector2 min = this.anchorMinValue;
            Vector2 max = this.anchorMaxValue;
            min[axis] = anchor;
            max[axis] = anchor;
            this.anchorMinValue = min;
            this.anchorMaxValue = max;
            Vector2 d = this.sizeDeltaValue;
            d[axis] = size;
            this.sizeDeltaValue = d;
            Vector2 a = this.anchoredPosition;
            a[axis] = end ? -inset - size * (1f - this.pivotValue[axis]) : inset + size * this.pivotValue[axis];
            this.anchoredPosition = a;
        }

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Rect r = this.rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            this.GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++)
            {
                fourCornersArray[i] = this.TransformPoint(fourCornersArray[i]);
            }
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            if (other is RectTransform r)
            {
                this.anchorMinValue = r.anchorMinValue;
                this.anchorMaxValue = r.anchorMaxValue;
                this.pivotValue = r.pivotValue;
                this.sizeDeltaValue = r.sizeDeltaValue;
            }
        }
    }
}
