namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 养成类型 (Role 表的 YangChengType 列写名字).
    /// 主角一类有三个名字: IdiomModel 写 ROLE, 升级和结算界面写 PLAYER, IdiomMainUIView 的主角分支写 INVALID;
    /// 三者取同一个值, 各处才都认得主角的行. 结算和预览界面按 (int)Type 取 3 项数组, 所以从 0 开始.
    /// </summary>
    public enum IdiomYangChengType
    {
        PLAYER = 0,     //主角
        HOME = 1,       //房子
        TANKE_CARD = 2, //寻仙
        ROLE = PLAYER,
        INVALID = PLAYER,
    }
}
