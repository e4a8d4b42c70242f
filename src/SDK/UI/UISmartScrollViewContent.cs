namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 可定位的滚动列表内容
    /// </summary>
    public class UISmartScrollViewContent : UIWrapContent
    {
        /// <summary>
        /// 滚动到第 elementIndex 个元素
        /// </summary>
        public void Focus(int elementIndex)
        {
            this.SetScrollValue(elementIndex);
        }
    }
}
