/*
 * Parameterless signal used as the context's start signal.
 */
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Promote
{
    public class PromoteStartSignal : Signal { }
}
