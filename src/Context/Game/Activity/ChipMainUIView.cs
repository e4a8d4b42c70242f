/*
 * Shows the phone-credit activity's remaining draws and a sign-in badge. Both values are read
 * fresh from the ActivityModel singleton each time Refresh runs, which happens on show and
 * whenever the mediator passes on the refresh-chip signal.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>
    /// Phone-credit chip activity screen: draws left and today's sign-in badge.
    /// </summary>
    public class ChipMainUIView : UIView
    {
        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Close;

        [AutoUIInject("Panel/Times")]
        public Text Times;

        [AutoUIInject("Panel/SignRedPoint")]
        public GameObject SignRedPoint;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            this.Refresh();
        }

        public void Refresh()
        {
            // The badge prompts a sign-in, so it shows only while phoneSignMs does not fall on
            // today.
            bool signToday = ManagerMediator.SystemTimeManager.IsToday(Singleton<ActivityModel>.Instance.phoneSignMs);
            this.Times.text = Singleton<ActivityModel>.Instance.HaveChouJiangTimes.ToString();
            this.SignRedPoint.SetActiveSilent(!signToday);
        }
    }
}
