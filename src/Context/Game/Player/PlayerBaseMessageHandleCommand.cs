/*
 * Player command base that also takes an injected message payload, typed only as object.
 */
namespace com.bribevex.Context.Game.Player
{
    public abstract class PlayerBaseMessageHandleCommand : PlayerBaseCommand, IMessageHandleCommand
    {
        [Inject]
        public object MessageContent { get; set; }
    }
}
