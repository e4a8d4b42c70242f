namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 界面动效
    /// </summary>
    public enum UIDynamicEffectName
    {
        ConsumeTiLi,
        IdiomYunMove,
        SmokePuff,
    }
}
