// Stand-in for UnityEngine.EventSystems.ISubmitHandler (the engine is not here).
namespace UnityEngine.EventSystems
{
    public interface ISubmitHandler : IEventSystemHandler
    {
        void OnSubmit(BaseEventData eventData);
    }
}
