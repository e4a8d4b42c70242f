// Stand-in for UnityEngine.UI.InputField (the engine is not here): the typed text, one line; a click on it goes nowhere else.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IPointerClickHandler
    {
        [SerializeField] protected string m_Text = "";

        public string text
        {
            get { return this.m_Text; }
            set { this.m_Text = (value ?? "").Replace("\n", "").Replace("\r", ""); }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
        }
    }
}
