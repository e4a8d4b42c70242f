// Stand-in for UnityEngine.UI.RectMask2D (the engine is not here): nothing is clipped.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class RectMask2D : UIBehaviour
    {
        public RectTransform rectTransform
        {
            get { return (RectTransform)this.transform; }
        }
    }
}
