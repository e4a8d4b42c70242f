namespace com.bribevex.SDK
{
    /// <summary>
    /// Tween 组件动画的属性
    /// </summary>
    public enum ActingType
    {
        /// <summary>
        /// localPosition
        /// </summary>
        Position,
        /// <summary>
        /// anchoredPosition
        /// </summary>
        RectPosition,
        /// <summary>
        /// localScale
        /// </summary>
        Scale,
        /// <summary>
        /// Graphic 透明度 (From.x -> To.x)
        /// </summary>
        Alpha,
    }
}
