// Stand-in for UnityEngine.UI.InputField (the engine is not here): the typed text, shown in its Text, with change/end-edit events.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType
        {
            Standard = 0,
            Autocorrected = 1,
            IntegerNumber = 2,
            DecimalNumber = 3,
            Alphanumeric = 4,
            Name = 5,
            EmailAddress = 6,
            Password = 7,
            Pin = 8,
            Custom = 9
        }

        public enum LineType
        {
            SingleLine = 0,
            MultiLineSubmit = 1,
            MultiLineNewline = 2
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] private ContentType m_ContentType = ContentType.Standard;
        [SerializeField] private LineType m_LineType = LineType.SingleLine;
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private bool m_ReadOnly;
        [SerializeField] protected string m_Text = "";
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
        private bool focused;

        public Text textComponent { get { return this.m_TextComponent; } set { this.m_TextComponent = value; } }
        public Graphic placeholder { get { return this.m_Placeholder; } set { this.m_Placeholder = value; } }
        public ContentType contentType { get { return this.m_ContentType; } set { this.m_ContentType = value; } }
        public LineType lineType { get { return this.m_LineType; } set { this.m_LineType = value; } }
        public bool readOnly { get { return this.m_ReadOnly; } set { this.m_ReadOnly = value; } }
        public OnChangeEvent onValueChanged { get { return this.m_OnValueChanged; } set { this.m_OnValueChanged = value; } }
        public SubmitEvent onEndEdit { get { return this.m_OnEndEdit; } set { this.m_OnEndEdit = value; } }

        public bool isFocused
        {
            get { return this.focused; }
        }

        public bool multiLine
        {
            get { return this.m_LineType != LineType.SingleLine; }
        }

        public int characterLimit
        {
            get { return this.m_CharacterLimit; }
            set
            {
                this.m_CharacterLimit = Math.Max(0, value);
                this.SetText(this.m_Text, true);
            }
        }

        public string text
        {
            get { return this.m_Text; }
            set { this.SetText(value, true); }
        }

        public void SetTextWithoutNotify(string input)
        {
            this.SetText(input, false);
        }

        private void SetText(string value, bool sendCallback)
        {
            value = value ?? "";
            if (!this.multiLine)
            {
                value = value.Replace("\n", "").Replace("\r", "");
            }
            if (this.m_CharacterLimit > 0 && value.Length > this.m_CharacterLimit)
            {
                value = value.Substring(0, this.m_CharacterLimit);
            }
            bool changed = this.m_Text != value;
            this.m_Text = value;
            if (this.m_TextComponent != null)
            {
                this.m_TextComponent.text = this.m_ContentType == ContentType.Password || this.m_ContentType == ContentType.Pin ? new string('*', value.Length) : value;
            }
            if (this.m_Placeholder != null)
            {
                this.m_Placeholder.enabled = value.Length == 0;
            }
            if (changed && sendCallback)
            {
                this.m_OnValueChanged.Invoke(value);
            }
        }

        public void ActivateInputField()
        {
            this.focused = true;
        }

        public void DeactivateInputField()
        {
            if (this.focused)
            {
                this.focused = false;
                this.m_OnEndEdit.Invoke(this.m_Text);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (this.IsActive() && this.IsInteractable())
            {
                this.ActivateInputField();
            }
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            this.DeactivateInputField();
        }
    }
}
