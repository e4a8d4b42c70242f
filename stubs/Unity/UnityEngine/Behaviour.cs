// Stand-in for UnityEngine.Behaviour (the engine is not here): a component that can be enabled.

namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled
        {
            get { return this.m_Enabled; }
            set
            {
                if (this.m_Enabled == value)
                {
                    return;
                }
                this.m_Enabled = value;
                if (this.gameObject != null)
                {
                    Engine.Refresh(this.gameObject);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return this.m_Enabled && this.gameObject != null && this.gameObject.activeInHierarchy; }
        }
    }
}
