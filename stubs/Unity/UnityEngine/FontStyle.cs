// Stand-in for UnityEngine.FontStyle (the engine is not here).
namespace UnityEngine
{
    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic
    }
}
