namespace com.bribevex.SDK
{
    /// <summary>
    /// Property that a Tween component animates.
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
        /// Graphic alpha (From.x -> To.x)
        /// </summary>
        Alpha,
    }
}
