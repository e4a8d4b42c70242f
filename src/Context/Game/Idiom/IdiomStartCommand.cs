namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Runs when IdiomStartSignal fires; currently does nothing.
    /// </summary>
    public class IdiomStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
