// Stand-in for UnityEngine.EventSystems.UIBehaviour (the engine is not here): base of the UI components.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return this.isActiveAndEnabled;
        }
    }
}
