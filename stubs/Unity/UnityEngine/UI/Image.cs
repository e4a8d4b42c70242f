// Stand-in for UnityEngine.UI.Image (the engine is not here): holds sprite, fill and type; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1,
            Tiled = 2,
            Filled = 3
        }

        public enum FillMethod
        {
            Horizontal = 0,
            Vertical = 1,
            Radial90 = 2,
            Radial180 = 3,
            Radial360 = 4
        }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] private float m_FillAmount = 1f;
        [SerializeField] private bool m_FillClockwise = true;
        [SerializeField] private int m_FillOrigin;
        [SerializeField] private bool m_PreserveAspect;

        public Sprite sprite
        {
            get { return this.m_Sprite; }
            set { this.m_Sprite = value; }
        }

        public Sprite overrideSprite
        {
            get { return this.m_Sprite; }
            set { this.m_Sprite = value; }
        }

        public Type type
        {
            get { return this.m_Type; }
            set { this.m_Type = value; }
        }

        public FillMethod fillMethod
        {
            get { return this.m_FillMethod; }
            set { this.m_FillMethod = value; }
        }

        public float fillAmount
        {
            get { return this.m_FillAmount; }
            set { this.m_FillAmount = Mathf.Clamp01(value); }
        }

        public bool fillClockwise
        {
            get { return this.m_FillClockwise; }
            set { this.m_FillClockwise = value; }
        }

        public int fillOrigin
        {
            get { return this.m_FillOrigin; }
            set { this.m_FillOrigin = value; }
        }

        public bool preserveAspect
        {
            get { return this.m_PreserveAspect; }
            set { this.m_PreserveAspect = value; }
        }

        public Texture mainTexture
        {
            get { return this.m_Sprite == null ? null : this.m_Sprite.texture; }
        }

        public override void SetNativeSize()
        {
            if (this.m_Sprite != null)
            {
                this.rectTransform.sizeDelta = this.m_Sprite.rect.size;
            }
        }
    }
}
