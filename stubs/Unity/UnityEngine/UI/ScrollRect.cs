// Stand-in for UnityEngine.UI.ScrollRect (the engine is not here): content position <-> normalized position, no inertia simulation.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType
        {
            Unrestricted = 0,
            Elastic = 1,
            Clamped = 2
        }

        public enum ScrollbarVisibility
        {
            Permanent = 0,
            AutoHide = 1,
            AutoHideAndExpandViewport = 2
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] private float m_Elasticity = 0.1f;
        [SerializeField] private bool m_Inertia = true;
        [SerializeField] private float m_DecelerationRate = 0.135f;
        [SerializeField] private float m_ScrollSensitivity = 1f;
        [SerializeField] private Scrollbar m_HorizontalScrollbar;
        [SerializeField] private Scrollbar m_VerticalScrollbar;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        private Vector2 m_Velocity;

        public RectTransform content { get { return this.m_Content; } set { this.m_Content = value; } }
        public RectTransform viewport { get { return this.m_Viewport; } set { this.m_Viewport = value; } }
        public bool horizontal { get { return this.m_Horizontal; } set { this.m_Horizontal = value; } }
        public bool vertical { get { return this.m_Vertical; } set { this.m_Vertical = value; } }
        public MovementType movementType { get { return this.m_MovementType; } set { this.m_MovementType = value; } }
        public float elasticity { get { return this.m_Elasticity; } set { this.m_Elasticity = value; } }
        public bool inertia { get { return this.m_Inertia; } set { this.m_Inertia = value; } }
        public float decelerationRate { get { return this.m_DecelerationRate; } set { this.m_DecelerationRate = value; } }
        public float scrollSensitivity { get { return this.m_ScrollSensitivity; } set { this.m_ScrollSensitivity = value; } }
        public Scrollbar horizontalScrollbar { get { return this.m_HorizontalScrollbar; } set { this.m_HorizontalScrollbar = value; } }
        public Scrollbar verticalScrollbar { get { return this.m_VerticalScrollbar; } set { this.m_VerticalScrollbar = value; } }
        public ScrollRectEvent onValueChanged { get { return this.m_OnValueChanged; } set { this.m_OnValueChanged = value; } }
        public Vector2 velocity { get { return this.m_Velocity; } set { this.m_Velocity = value; } }

        private RectTransform ViewRect
        {
            get { return this.m_Viewport != null ? this.m_Viewport : (RectTransform)this.transform; }
        }

        // content's min corner and size, in the view's space
        private void Bounds(int axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize)
        {
            RectTransform view = this.ViewRect;
            Rect viewRect = view.rect;
            Rect contentRect = this.m_Content.rect;
            Vector3 min = view.InverseTransformPoint(this.m_Content.TransformPoint(new Vector3(contentRect.xMin, contentRect.yMin, 0f)));
            Vector3 max = view.InverseTransformPoint(this.m_Content.TransformPoint(new Vector3(contentRect.xMax, contentRect.yMax, 0f)));
            contentMin = Math.Min(min[axis], max[axis]);
            contentSize = Math.Abs(max[axis] - min[axis]);
            viewMin = axis == 0 ? viewRect.xMin : viewRect.yMin;
            viewSize = axis == 0 ? viewRect.width : viewRect.height;
        }

        public float horizontalNormalizedPosition
        {
            get { return this.GetNormalized(0); }
            set { this.SetNormalized(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return this.GetNormalized(1); }
            set { this.SetNormalized(value, 1); }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(this.horizontalNormalizedPosition, this.verticalNormalizedPosition); }
            set
            {
                this.SetNormalized(value.x, 0);
                this.SetNormalized(value.y, 1);
            }
        }

        private float GetNormalized(int axis)
        {
            if (this.m_Content == null)
            {
                return 0f;
            }
            this.Bounds(axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize);
            if (contentSize <= viewSize)
            {
                return viewMin > contentMin ? 1f : 0f;
            }
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        private void SetNormalized(float value, int axis)
        {
            if (this.m_Content == null)
            {
                return;
            }
            this.Bounds(axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize);
            float target = viewMin - value * (contentSize - viewSize);
            float offset = target - contentMin;
            if (Math.Abs(offset) < 0.001f)
            {
                return;
            }
            Vector3 p = this.m_Content.localPosition;
            p[axis] += offset;
            this.m_Content.localPosition = p;
            this.m_OnValueChanged.Invoke(this.normalizedPosition);
        }

        public void StopMovement()
        {
            this.m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            this.m_Velocity = Vector2.zero;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (this.m_Content == null)
            {
                return;
            }
            Vector3 p = this.m_Content.localPosition;
            if (this.m_Horizontal)
            {
                p.x += eventData.delta.x;
            }
            if (this.m_Vertical)
            {
                p.y += eventData.delta.y;
            }
            this.m_Content.localPosition = p;
            this.m_OnValueChanged.Invoke(this.normalizedPosition);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }

        public virtual void OnScroll(PointerEventData data)
        {
        }
    }
}
