namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Screen the lucky bag sits on. IdiomModel compares with Main while the main screen passes MainView: both share one value so the main screen's bag takes the Main branch.
    /// </summary>
    public enum RandomRewardTransLocation
    {
        Main,
        GameView,
        MainView = Main,
    }
}
