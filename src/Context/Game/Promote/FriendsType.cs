namespace com.bribevex.Context.Game.Promote
{
    /// <summary>
    /// Friend relation: master, disciple, disciple's disciple.
    /// </summary>
    public enum FriendsType
    {
        ShiFu,
        TuDi,
        TuSun,
    }
}
