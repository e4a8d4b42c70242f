/*
 * Gives Promote mediators the injected PromoteModel and PromoteSignalManager that PromoteContext
 * maps.
 */
using com.bribevex.Context.Game.Promote;

namespace com.bribevex.Context.Game.Promote
{
    public abstract class PromoteBaseUIMediator : UIMediator
    {
        [Inject]
        public PromoteModel Model { get; set; }

        [Inject]
        public PromoteSignalManager SignalManager { get; set; }
    }
}
