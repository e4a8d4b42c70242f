namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 成语格子的显示状态
    /// </summary>
    public enum IdiomWordState
    {
        Empty,      //空格, 待填
        Exist,      //固定字
        Sign,       //填入了选项
        Answer,     //答对
        Error,      //答错
        Reset,      //闯关格子回到初始样子
    }
}
