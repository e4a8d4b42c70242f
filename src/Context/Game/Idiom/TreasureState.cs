namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// State of the online treasure chest.
    /// </summary>
    public enum TreasureState
    {
        Cant,       //Time not up yet
        Can,        //Can be claimed
        Already,    //Already claimed
    }
}
