// Stand-in for UnityEngine.EventSystems.IUpdateSelectedHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface IUpdateSelectedHandler : IEventSystemHandler
    {
        void OnUpdateSelected(BaseEventData eventData);
    }
}
