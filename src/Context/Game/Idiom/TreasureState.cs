namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 在线宝箱状态
    /// </summary>
    public enum TreasureState
    {
        Cant,       //时间未到
        Can,        //可领取
        Already,    //已领取
    }
}
