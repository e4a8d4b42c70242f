/*
 * Parameterless signal type that serves as PlayerContext's start signal.
 */
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Player
{
    public class PlayerStartSignal : Signal
    {
    }
}
