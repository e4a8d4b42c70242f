// Stand-in for UnityEngine.RectTransform (the engine is not here): anchors, pivot and size over Transform; every GameObject has one.
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// No public anchorMin or anchorMax exists here, so both stay at the centre default unless
        /// CopyFrom brings others; Unity exposes and sets both.
        /// </summary>
        [NonSerialized] private Vector2 anchorMinValue = new Vector2(0.5f, 0.5f);
        [NonSerialized] private Vector2 anchorMaxValue = new Vector2(0.5f, 0.5f);
        [NonSerialized] private Vector2 pivotValue = new Vector2(0.5f, 0.5f);
        [NonSerialized] private Vector2 sizeDeltaValue = new Vector2(100f, 100f);

        internal RectTransform()
        {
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

        public Rect rect
        {
            get
            {
                Vector2 size = Vector2.Scale(this.ParentRect.size, this.anchorMaxValue - this.anchorMinValue) + this.sizeDeltaValue;
                return new Rect(-this.pivotValue.x * size.x, -this.pivotValue.y * size.y, size.x, size.y);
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
