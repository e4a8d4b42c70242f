/*
 * A StrangeIoC Signal with no arguments and no members of its own.
 */
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomStartSignal : Signal
    {
    }
}
