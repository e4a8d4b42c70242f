/*
 * Parameterless signal type that SceneContext dispatches right after it starts.
 */
namespace com.bribevex.Context.Game.Scene
{
    using strange.extensions.signal.impl;

    public class SceneStartSignal : global::strange.extensions.signal.impl.Signal
    {
    }
}
