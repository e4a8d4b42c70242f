// Stand-in for UnityEngine.EventSystems.IBeginDragHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
