/*
 * Holds two flags, IsDone and IsRight, both starting as true.
 */
namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomState
    {
        public bool IsDone = true;
        public bool IsRight = true;
    }
}
