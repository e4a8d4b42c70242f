namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 道具 id (同 IdiomModel.AddItem 的 id)
    /// </summary>
    public enum ItemType
    {
        Unlock = 3,     //消除障碍
        Hint = 5,       //提示
    }
}
