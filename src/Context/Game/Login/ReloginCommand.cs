/*
 * Relogin command with an empty Execute and a static flag that LoginQuitGameCommand sets.
 */
namespace com.bribevex.Context.Game.Login
{
    public class ReloginCommand : LoginBaseCommand
    {
        public static bool IsCanUse = true;
        public override void Execute()
        {
        }
    }
}
