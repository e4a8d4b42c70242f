// Stand-in for UnityEngine.HorizontalWrapMode (the engine is not here).
namespace UnityEngine
{
    public enum HorizontalWrapMode
    {
        Wrap,
        Overflow
    }
}
