namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// Scroll list content that can scroll to an element.
    /// </summary>
    public class UISmartScrollViewContent : UIWrapContent
    {
        /// <summary>
        /// Scrolls to element number elementIndex.
        /// </summary>
        public void Focus(int elementIndex)
        {
            this.SetScrollValue(elementIndex);
        }
    }
}
