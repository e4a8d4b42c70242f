// Stand-in for UnityEngine.MeshRenderer (the engine is not here).
namespace UnityEngine
{
    public sealed class MeshRenderer : Renderer
    {
    }
}
