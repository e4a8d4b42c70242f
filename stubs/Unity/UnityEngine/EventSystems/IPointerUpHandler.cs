// Stand-in for UnityEngine.EventSystems.IPointerUpHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
