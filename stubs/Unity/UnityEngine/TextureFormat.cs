// Stand-in for UnityEngine.TextureFormat (the engine is not here).
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4,
        ARGB32 = 5
    }
}
