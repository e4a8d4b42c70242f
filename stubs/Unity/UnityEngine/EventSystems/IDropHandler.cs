// Stand-in for UnityEngine.EventSystems.IDropHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface IDropHandler : IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}
