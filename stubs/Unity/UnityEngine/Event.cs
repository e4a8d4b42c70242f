// Stand-in for UnityEngine.Event (the engine is not here): the IMGUI event type; there is no IMGUI.
namespace UnityEngine
{
    public sealed class Event
    {
    }
}
