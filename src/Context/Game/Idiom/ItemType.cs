namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Item id (same id as IdiomModel.AddItem takes).
    /// </summary>
    public enum ItemType
    {
        Unlock = 3,     //Removes an obstacle
        Hint = 5,       //Hint
    }
}
