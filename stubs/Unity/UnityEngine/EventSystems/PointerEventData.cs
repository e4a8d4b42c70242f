// Stand-in for UnityEngine.EventSystems.PointerEventData (the engine is not here): carries nothing the game reads.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
    }
}
