// Stand-in for UnityEngine.Texture (the engine is not here).
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
