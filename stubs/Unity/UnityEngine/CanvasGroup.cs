// Stand-in for UnityEngine.CanvasGroup (the engine is not here): alpha, interactable and raycast blocking of a subtree.
namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private bool m_BlocksRaycasts = true;
        [SerializeField] private bool m_IgnoreParentGroups;

        public float alpha
        {
            get { return this.m_Alpha; }
            set { this.m_Alpha = Mathf.Clamp01(value); }
        }

        public bool interactable
        {
            get { return this.m_Interactable; }
            set { this.m_Interactable = value; }
        }

        public bool blocksRaycasts
        {
            get { return this.m_BlocksRaycasts; }
            set { this.m_BlocksRaycasts = value; }
        }

        public bool ignoreParentGroups
        {
            get { return this.m_IgnoreParentGroups; }
            set { this.m_IgnoreParentGroups = value; }
        }
    }
}
