/*
 * Promote command base that also receives the injected message content as a plain object.
 */
namespace com.bribevex.Context.Game.Promote
{
    public abstract class PromoteBaseMessageHandleCommand : PromoteBaseCommand, IMessageHandleCommand
    {
        [Inject]
        public object MessageContent { get; set; }
    }
}
