// Stand-in for UnityEngine.EventSystems.IEventSystemHandler (the engine is not here): marker of event receivers.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
