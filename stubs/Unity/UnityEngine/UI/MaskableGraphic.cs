// Stand-in for UnityEngine.UI.MaskableGraphic (the engine is not here).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField] private bool m_Maskable = true;

        public bool maskable
        {
            get { return this.m_Maskable; }
            set { this.m_Maskable = value; }
        }
    }
}
