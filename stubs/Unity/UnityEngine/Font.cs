// Stand-in for UnityEngine.Font (the engine is not here): a named asset, no glyphs.
namespace UnityEngine
{
    public class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }
    }
}
