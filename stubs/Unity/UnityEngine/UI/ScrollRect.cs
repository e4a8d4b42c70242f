// Stand-in for UnityEngine.UI.ScrollRect (the engine is not here): the movement type only; nothing scrolls.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType
        {
            Elastic = 1,
            Clamped = 2
        }

        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;
        public MovementType movementType { get { return this.m_MovementType; } set { this.m_MovementType = value; } }
    }
}
