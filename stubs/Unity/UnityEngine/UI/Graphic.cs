// Stand-in for UnityEngine.UI.Graphic (the engine is not here): colour and raycast flag of a UI element, nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;
        [SerializeField] private Material m_Material;

        public virtual Color color
        {
            get { return this.m_Color; }
            set { this.m_Color = value; }
        }

        public virtual bool raycastTarget
        {
            get { return this.m_RaycastTarget; }
            set { this.m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get { return (RectTransform)this.transform; }
        }

        public virtual Material material
        {
            get { return this.m_Material; }
            set { this.m_Material = value; }
        }
    }
}
