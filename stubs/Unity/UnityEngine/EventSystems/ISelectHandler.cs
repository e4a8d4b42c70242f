// Stand-in for UnityEngine.EventSystems.ISelectHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface ISelectHandler : IEventSystemHandler
    {
        void OnSelect(BaseEventData eventData);
    }
}
