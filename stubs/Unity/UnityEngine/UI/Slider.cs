// Stand-in for UnityEngine.UI.Slider (the engine is not here): a value kept within min..max, onValueChanged on change.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] protected float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public virtual float value
        {
            get { return this.m_WholeNumbers ? Mathf.Round(this.m_Value) : this.m_Value; }
            set { this.Set(value, true); }
        }

        protected virtual void Set(float input, bool sendCallback)
        {
            // Unity clamps to minValue and maxValue in that order; this stub swaps a minimum that
            // lies above the maximum before clamping.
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
