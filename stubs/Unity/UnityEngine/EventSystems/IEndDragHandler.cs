// Stand-in for UnityEngine.EventSystems.IEndDragHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
