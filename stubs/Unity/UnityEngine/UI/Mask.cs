// Stand-in for UnityEngine.UI.Mask (the engine is not here): a flag, nothing is clipped.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Mask : UIBehaviour
    {
        [SerializeField] private bool m_ShowMaskGraphic = true;

        public bool showMaskGraphic
        {
            get { return this.m_ShowMaskGraphic; }
            set { this.m_ShowMaskGraphic = value; }
        }

        public RectTransform rectTransform
        {
            get { return (RectTransform)this.transform; }
        }
    }
}
