namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 福袋挂在哪个界面. IdiomModel 比较的是 Main, 主界面传的是 MainView: 两者同值, 主界面的福袋才走 Main 的分支.
    /// </summary>
    public enum RandomRewardTransLocation
    {
        Main,
        GameView,
        MainView = Main,
    }
}
