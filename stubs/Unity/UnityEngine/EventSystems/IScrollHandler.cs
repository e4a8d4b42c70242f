// Stand-in for UnityEngine.EventSystems.IScrollHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface IScrollHandler : IEventSystemHandler
    {
        void OnScroll(PointerEventData eventData);
    }
}
