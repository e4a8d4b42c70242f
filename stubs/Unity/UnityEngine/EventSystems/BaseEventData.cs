// Stand-in for UnityEngine.EventSystems.BaseEventData (the engine is not here).
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }
}
