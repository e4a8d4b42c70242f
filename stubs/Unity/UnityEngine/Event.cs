// Stand-in for UnityEngine.Event (the engine is not here): the IMGUI event; there is no IMGUI, so no current event.
namespace UnityEngine
{
    public sealed class Event
    {
        public static Event current
        {
            get { return null; }
        }

        public EventType type { get; set; } = EventType.Ignore;

        public KeyCode keyCode { get; set; }

        public Vector2 mousePosition { get; set; }

        public char character { get; set; }

        public int button { get; set; }

        public void Use()
        {
            this.type = EventType.Used;
        }
    }
}
