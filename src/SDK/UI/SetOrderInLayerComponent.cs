using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// Sets the render order (effects drawn over the UI); nothing is drawn here, so the order is not kept.
    /// </summary>
    public class SetOrderInLayerComponent : MonoBehaviour
    {
        public void SetOrderInLayer(bool isOverrideSorting, int sortingOrder)
        {
        }
    }
}
