namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Display state of an idiom cell.
    /// </summary>
    public enum IdiomWordState
    {
        Empty,      //Blank, to be filled
        Exist,      //Fixed character
        Sign,       //Option filled in
        Answer,     //Correct
        Error,      //Wrong
        Reset,      //Level cell back to its initial look
    }
}
