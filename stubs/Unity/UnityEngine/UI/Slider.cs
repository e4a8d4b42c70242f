// Stand-in for UnityEngine.UI.Slider (the engine is not here): a value kept within min..max, onValueChanged on change.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public enum Direction
        {
            LeftToRight = 0,
            RightToLeft = 1,
            BottomToTop = 2,
            TopToBottom = 3
        }

        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private RectTransform m_FillRect;
        [SerializeField] private RectTransform m_HandleRect;
        [SerializeField] private Direction m_Direction = Direction.LeftToRight;
        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] protected float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public RectTransform fillRect
        {
            get { return this.m_FillRect; }
            set { this.m_FillRect = value; }
        }

        public RectTransform handleRect
        {
            get { return this.m_HandleRect; }
            set { this.m_HandleRect = value; }
        }

        public Direction direction
        {
            get { return this.m_Direction; }
            set { this.m_Direction = value; }
        }

        public float minValue
        {
            get { return this.m_MinValue; }
            set
            {
                this.m_MinValue = value;
                this.Set(this.m_Value, true);
            }
        }

        public float maxValue
        {
            get { return this.m_MaxValue; }
            set
            {
                this.m_MaxValue = value;
                this.Set(this.m_Value, true);
            }
        }

        public bool wholeNumbers
        {
            get { return this.m_WholeNumbers; }
            set
            {
                this.m_WholeNumbers = value;
                this.Set(this.m_Value, true);
            }
        }

        public virtual float value
        {
            get { return this.m_WholeNumbers ? Mathf.Round(this.m_Value) : this.m_Value; }
            set { this.Set(value, true); }
        }

        public float normalizedValue
        {
            get { return Mathf.Approximately(this.m_MinValue, this.m_MaxValue) ? 0f : Mathf.InverseLerp(this.m_MinValue, this.m_MaxValue, this.value); }
            set { this.value = Mathf.Lerp(this.m_MinValue, this.m_MaxValue, value); }
        }

        public SliderEvent onValueChanged
        {
            get { return this.m_OnValueChanged; }
            set { this.m_OnValueChanged = value; }
        }

        public virtual void SetValueWithoutNotify(float input)
        {
            this.Set(input, false);
        }

        protected virtual void Set(float input, bool sendCallback)
        {
            float clamped = Mathf.Clamp(input, Math.Min(this.m_MinValue, this.m_MaxValue), Math.Max(this.m_MinValue, this.m_MaxValue));
            if (this.m_WholeNumbers)
            {
                clamped = Mathf.Round(clamped);
            }
            if (this.m_Value == clamped)
            {
                return;
            }
            this.m_Value = clamped;
            if (sendCallback)
            {
                this.m_OnValueChanged.Invoke(clamped);
            }
        }
    }
}
