// Stand-in for UnityEngine.EventSystems.IDeselectHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface IDeselectHandler : IEventSystemHandler
    {
        void OnDeselect(BaseEventData eventData);
    }
}
