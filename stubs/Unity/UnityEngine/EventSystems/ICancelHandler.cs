// Stand-in for UnityEngine.EventSystems.ICancelHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface ICancelHandler : IEventSystemHandler
    {
        void OnCancel(BaseEventData eventData);
    }
}
