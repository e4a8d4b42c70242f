// Stand-in for UnityEngine.UI.Toggle (the engine is not here): a click flips isOn (within its group), onValueChanged on change.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField] private bool m_IsOn;
        [SerializeField] private ToggleGroup m_Group;
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public ToggleGroup group
        {
            get { return this.m_Group; }
            set
            {
                if (this.m_Group != null)
                {
                    this.m_Group.UnregisterToggle(this);
                }
                this.m_Group = value;
                if (value != null)
                {
                    value.RegisterToggle(this);
                    if (this.m_IsOn)
                    {
                        value.NotifyToggleOn(this);
                    }
                }
            }
        }

        public bool isOn
        {
            get { return this.m_IsOn; }
            set { this.Set(value, true); }
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            this.Set(value, false);
        }

        private void Set(bool value, bool sendCallback)
        {
            if (this.m_IsOn == value)
            {
                return;
            }
            this.m_IsOn = value;
            if (this.m_Group != null && value)
            {
                this.m_Group.NotifyToggleOn(this, sendCallback);
            }
            if (this.graphic != null)
            {
                this.graphic.enabled = value;
            }
            if (sendCallback)
            {
                this.onValueChanged.Invoke(value);
            }
        }

        protected virtual void OnEnable()
        {
            if (this.m_Group != null)
            {
                this.m_Group.RegisterToggle(this);
            }
        }

        protected virtual void OnDisable()
        {
            if (this.m_Group != null)
            {
                this.m_Group.UnregisterToggle(this);
            }
        }

        private void InternalToggle()
        {
            if (!this.IsActive() || !this.IsInteractable())
            {
                return;
            }
            if (this.m_IsOn && this.m_Group != null && !this.m_Group.allowSwitchOff)
            {
                return;
            }
            this.isOn = !this.m_IsOn;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                this.InternalToggle();
            }
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            this.InternalToggle();
        }
    }
}
