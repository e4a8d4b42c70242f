/*
 * Abstract base for login commands that gives each subclass the injected login model, login signal
 * manager and service.
 */
namespace com.bribevex.Context.Game.Login
{
    public abstract class LoginBaseCommand : CommandBase
    {
        [Inject]
        public LoginModel Model { get; set; }

        [Inject]
        public LoginSignalManager SignalManager { get; set; }

        [Inject]
        public IGSService Service { get; set; }
    }
}
