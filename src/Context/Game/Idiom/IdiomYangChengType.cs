namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Growth type (the Role table's YangChengType column holds the name).
    /// The hero has three names: IdiomModel uses ROLE, the upgrade and result screens PLAYER, IdiomMainUIView's hero branch INVALID;
    /// they share one value so every place finds the hero row. Result and preview screens index 3-item arrays by (int)Type, hence from 0.
    /// </summary>
    public enum IdiomYangChengType
    {
        PLAYER = 0,     //Hero
        HOME = 1,       //House
        TANKE_CARD = 2, //Seek an immortal
        ROLE = PLAYER,
        INVALID = PLAYER,
    }
}
