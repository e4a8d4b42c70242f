// Stand-in for UnityEngine.SpriteMeshType (the engine is not here).
namespace UnityEngine
{
    public enum SpriteMeshType
    {
        FullRect = 0,
        Tight = 1
    }
}
