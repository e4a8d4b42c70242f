// Stand-in for UnityEngine.UI.Scrollbar (the engine is not here): a 0..1 value and handle size.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_Value;
        [SerializeField] private float m_Size = 0.2f;
        [SerializeField] private ScrollEvent m_OnValueChanged = new ScrollEvent();

        public float value
        {
            get { return this.m_Value; }
            set
            {
                float v = Mathf.Clamp01(value);
                if (this.m_Value != v)
                {
                    this.m_Value = v;
                    this.m_OnValueChanged.Invoke(v);
                }
            }
        }

        public float size
        {
            get { return this.m_Size; }
            set { this.m_Size = Mathf.Clamp01(value); }
        }

        public ScrollEvent onValueChanged
        {
            get { return this.m_OnValueChanged; }
            set { this.m_OnValueChanged = value; }
        }

        public void SetValueWithoutNotify(float input)
        {
            this.m_Value = Mathf.Clamp01(input);
        }
    }
}
