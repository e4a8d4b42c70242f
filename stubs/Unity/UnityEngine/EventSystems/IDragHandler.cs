// Stand-in for UnityEngine.EventSystems.IDragHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
