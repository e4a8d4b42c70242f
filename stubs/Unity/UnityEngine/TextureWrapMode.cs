// Stand-in for UnityEngine.TextureWrapMode (the engine is not here).
namespace UnityEngine
{
    public enum TextureWrapMode
    {
        Repeat,
        Clamp,
        Mirror,
        MirrorOnce
    }
}
