/*
 * Supplies the same injected model and signal manager as the mediator base, so Promote views can
 * read state and dispatch signals directly.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Promote;

namespace com.bribevex.Context.Game.Promote
{
    public abstract class PromoteBaseUIView : UIView
    {
        [Inject]
        public PromoteModel Model { get; set; }

        [Inject]
        public PromoteSignalManager SignalManager { get; set; }
    }
}
