// Stand-in for UnityEngine.UI.Image (the engine is not here): holds sprite and fill amount; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return this.m_Sprite; }
            set { this.m_Sprite = value; }
        }

        public float fillAmount
        {
            get { return this.m_FillAmount; }
            set { this.m_FillAmount = Mathf.Clamp01(value); }
        }

        public void SetNativeSize()
        {
            if (this.m_Sprite != null)
            {
                this.rectTransform.sizeDelta = this.m_Sprite.rect.size;
            }
        }
    }
}
