using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 设置渲染层级 (effects drawn over the UI).
    /// </summary>
    public class SetOrderInLayerComponent : MonoBehaviour
    {
        public bool IsOverrideSorting { get; private set; }

        public int SortingOrder { get; private set; }

        public void SetOrderInLayer(bool isOverrideSorting, int sortingOrder)
        {
            this.IsOverrideSorting = isOverrideSorting;
            this.SortingOrder = sortingOrder;
        }
    }
}
