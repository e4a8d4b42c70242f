/*
 * Exposes the game's SDK calls as static methods. InitSDK starts the ad SDK through
 * IdiomSDKManager at most once per process, and Logout forwards to SDKInteractionManager. Every
 * other method sends one event to AnalyticsReporter.Track as category, key and value, where the
 * report methods fix the category and pass the caller's key and value through.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.SDK;

namespace com.bribevex.Common
{
    /// <summary>
    /// Facade over all platform SDKs: ad init, logout, data reports and rating.
    /// </summary>
    public class AllSDKManager
    {
        /// <summary>
        /// The flag is static, so the guard is shared by every caller. It is set before
        /// IdiomSDKManager.InitSDK runs, so a second InitSDK call made while that init is still
        /// running also returns early.
        /// </summary>
        private static bool _isInitSDK;

        /// <summary>
        /// Called each time the main screen shows; the ad SDK is initialised only once.
        /// </summary>
        public static void InitSDK()
        {
            if (_isInitSDK)
            {
                return;
            }
            _isInitSDK = true;
            IdiomSDKManager.InitSDK();
        }

        public static void Logout()
        {
            SDKInteractionManager.Logout();
        }

        /// <summary>
        /// Only records the event with the fixed value "1"; nothing else is called here.
        /// </summary>
        public static void RequestStoreReview()
        {
            AnalyticsReporter.Track("storeReview", "request", "1");
        }

        public static void showTuiaAD(string type)
        {
            AnalyticsReporter.Track("tuiaAD", "type", type);
        }

        public static void CloseRedReport()
        {
            AnalyticsReporter.Track("closeRed", "close", "1");
        }

        #region 数据上报

        /// <summary>
        /// The three cash-out reports share the "cashOut" category and differ only in the key
        /// (check, success, fail), so callers supply the value alone.
        /// </summary>
        public static void CashOutCheckReport(string value)
        {
            AnalyticsReporter.Track("cashOut", "check", value);
        }

        public static void CashOutSuccessReport(string value)
        {
            AnalyticsReporter.Track("cashOut", "success", value);
        }

        public static void CashOutFailReport(string value)
        {
            AnalyticsReporter.Track("cashOut", "fail", value);
        }

        public static void FullScreenPicReport(string key, string value)
        {
            AnalyticsReporter.Track("fullScreenPic", key, value);
        }

        public static void FullScreenReport(string key, string value)
        {
            AnalyticsReporter.Track("fullScreen", key, value);
        }

        /// <summary>
        /// For example, RewardReport("ad", "1") sends ("reward", "ad", "1").
        /// </summary>
        public static void RewardReport(string key, string value)
        {
            AnalyticsReporter.Track("reward", key, value);
        }

        public static void DataReport(string key, string value)
        {
            AnalyticsReporter.Track("data", key, value);
        }

        public static void FriendReport(string key, string value)
        {
            AnalyticsReporter.Track("friend", key, value);
        }

        public static void PlayerReport(string key, string value)
        {
            AnalyticsReporter.Track("player", key, value);
        }

        public static void BuildingReport(string key, string value)
        {
            AnalyticsReporter.Track("building", key, value);
        }

        #endregion
    }
}
