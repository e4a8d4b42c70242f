// Stand-in for UnityEngine.VerticalWrapMode (the engine is not here).
namespace UnityEngine
{
    public enum VerticalWrapMode
    {
        Truncate,
        Overflow
    }
}
