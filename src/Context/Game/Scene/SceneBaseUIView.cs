/*
 * Empty UIView subclass that scene views such as SceneLoadingUIView derive from.
 */
namespace com.bribevex.Context.Game.Scene
{
    using com.bribevex.Context.UI;

    public abstract class SceneBaseUIView : UIView
    {
    }
}
