/*
 * Anti-addiction popup view. After it is shown, it writes AntiAddictionManager's end time into the
 * tip text. It also registers a countdown callback under a fixed key, starting from the manager's
 * remaining time. When the callback receives zero or less, it unregisters itself and dispatches
 * this UI's close signal. Hiding the view also unregisters the key.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Player
{
    public class AntiAddictionUIView : PlayerBaseUIView
    {
        [AutoUIInject("Panel/Sure")]
        public EventTriggerListener Sure;

        [AutoUIInject("Panel/Tip")]
        public Text Tip;

        /// <summary>
        /// One key is shared by the add call and both remove calls. If only one of them changes,
        /// the countdown stays registered.
        /// </summary>
        private string _timeKey = "AntiAddictionUIView";
        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            string _time = SystemTimeManager.GetTimeYearMonthDayHourMinuteSecondFormat(Singleton<AntiAddictionManager>.Instance.EndTime);
            LanguageManager.SetText(Tip, ManagerMediator.TextDict.GetString(TextDictType.AntiAddictionTip,_time));

            Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc(_timeKey, Singleton<AntiAddictionManager>.Instance.RemainEndTime, (int t) =>
            {
                // For example, t = 5 returns early, while t = 0 or t = -1 falls through and closes
                // the popup.
                if(t > 0)
                {
                    return;
                }
                Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(_timeKey);
                Common.Singleton<Context.UI.UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            });
        }

        protected override void OnHide()
        {
            base.OnHide();
            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(_timeKey);
        }
    }
}
