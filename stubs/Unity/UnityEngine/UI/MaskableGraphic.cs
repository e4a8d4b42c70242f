// Stand-in for UnityEngine.UI.MaskableGraphic (the engine is not here).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
