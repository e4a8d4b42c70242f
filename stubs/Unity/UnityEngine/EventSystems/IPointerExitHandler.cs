// Stand-in for UnityEngine.EventSystems.IPointerExitHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
