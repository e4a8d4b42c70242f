// Stand-in for UnityEngine.FilterMode (the engine is not here).
namespace UnityEngine
{
    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear
    }
}
