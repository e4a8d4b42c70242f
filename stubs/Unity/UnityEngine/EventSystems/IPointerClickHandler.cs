// Stand-in for UnityEngine.EventSystems.IPointerClickHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
