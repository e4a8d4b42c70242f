/*
 * Command bound to SceneStartSignal, which runs when the scene context starts; its Execute does
 * nothing.
 */
namespace com.bribevex.Context.Game.Scene
{
    public class SceneStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
