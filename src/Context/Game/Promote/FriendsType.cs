namespace com.bribevex.Context.Game.Promote
{
    /// <summary>
    /// 好友关系: 师父, 徒弟, 徒孙
    /// </summary>
    public enum FriendsType
    {
        ShiFu,
        TuDi,
        TuSun,
    }
}
