// Stand-in for UnityEngine.Input (the engine is not here): no device; the host sets the pointer (Engine.Click puts it on the clicked object).
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
    }
}
