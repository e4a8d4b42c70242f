// Stand-in for UnityEngine.Shader (the engine is not here): a named asset.
namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }
}
