// Stand-in for UnityEngine.UI.Button (the engine is not here): a click invokes onClick when active.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return this.m_OnClick; }
            set { this.m_OnClick = value; }
        }

        private void Press()
        {
            if (this.IsActive())
            {
                this.m_OnClick.Invoke();
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Ignores eventData, so any pointer button presses; Unity's Button only answers the
            // left button.
            this.Press();
        }
    }
}
