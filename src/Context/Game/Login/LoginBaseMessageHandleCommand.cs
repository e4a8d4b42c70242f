/*
 * Login command base that also takes an injected message payload, typed only as object.
 */
namespace com.bribevex.Context.Game.Login
{
    public abstract class LoginBaseMessageHandleCommand : LoginBaseCommand, IMessageHandleCommand
    {
        [Inject]
        public object MessageContent { get; set; }
    }
}
