namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// UI effects.
    /// </summary>
    public enum UIDynamicEffectName
    {
        ConsumeTiLi,
        IdiomYunMove,
        SmokePuff,
    }
}
