/*
 * Base for promote commands, giving each subclass the injected PromoteModel, PromoteSignalManager
 * and IGSService as properties.
 */
namespace com.bribevex.Context.Game.Promote
{
    public abstract class PromoteBaseCommand : CommandBase
    {
        [Inject]
        public PromoteModel Model { get; set; }

        [Inject]
        public PromoteSignalManager SignalManager { get; set; }

        [Inject]
        public IGSService Service { get; set; }
    }
}
