/*
 * Applies the phone-credit event replies to the shared ActivityModel, then signals the main and
 * fill-in-the-blank screens to redraw their credit badge. The address reply only shows a prompt.
 */
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// Handles server messages of the phone-credit chip event: updates ActivityModel and refreshes the credit badge on the main and quiz screens.
    /// </summary>
    public static class ChipHandleMessage
    {
        public static void HandleMessage(GCPhoneInit msg)
        {
            Singleton<ActivityModel>.Instance.phoneSignMs = msg.phoneSignMs;
            Singleton<ActivityModel>.Instance.HaveChouJiangTimes = msg.haveChouJiangTimes;
            RefreshChip();
        }

        public static void HandleMessage(GCPhoneSign msg)
        {
            Singleton<ActivityModel>.Instance.phoneSignMs = msg.phoneSignMs;
            Singleton<ActivityModel>.Instance.HaveChouJiangTimes = msg.haveChouJiangTimes;
            RefreshChip();
        }

        /// <summary>
        /// A draw reply carries only the remaining draw count, so phoneSignMs keeps the value from
        /// the last init or sign reply.
        /// </summary>
        public static void HandleMessage(GCPhoneDraw msg)
        {
            Singleton<ActivityModel>.Instance.HaveChouJiangTimes = msg.haveChouJiangTimes;
            RefreshChip();
        }

        /// <summary>
        /// There is no model change here, so no refresh signals are sent.
        /// </summary>
        public static void HandleMessage(GCPhoneAddress msg)
        {
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("地址提交成功");
        }

        /// <summary>
        /// This runs after the model writes, so views that redraw on these signals read the new
        /// values.
        /// </summary>
        private static void RefreshChip()
        {
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainRefreshChipSignal.Dispatch();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillInTheBlankRefreshChipSignal.Dispatch();
        }
    }
}
