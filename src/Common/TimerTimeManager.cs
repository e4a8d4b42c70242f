namespace com.bribevex.Common
{
    /// <summary>
    /// Count-up timers (used through Singleton&lt;TimerTimeManager&gt;.Instance): AddEveryDelegateToTimeCalc
    /// reports the seconds elapsed: it calls back once when added, then each engine second adds 1 and calls back, until RemoveFromTimeCalc.
    /// Adding the same key again replaces the old one.
    /// </summary>
    public class TimerTimeManager : CountDownTimeManager
    {
        public TimerTimeManager() : base(1)
        {
        }
    }
}
