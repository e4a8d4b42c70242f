// Stand-in for UnityEngine.EventSystems.IInitializePotentialDragHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface IInitializePotentialDragHandler : IEventSystemHandler
    {
        void OnInitializePotentialDrag(PointerEventData eventData);
    }
}
