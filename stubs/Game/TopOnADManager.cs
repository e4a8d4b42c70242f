// Stand-in for the TopOn ad SDK bridge: its init succeeds at once, which turns IdiomSDKManager on and preloads.
namespace com.bribevex.ChannelSDK
{
    public class TopOnADManager : ADManagerStandIn
    {
        public static string mApp_ID;
        public static string mApp_KEY;
        public static string mPlacementId_rewardvideo_all;
        public static string mPlacementId_native_banner_all;
        public static string mPlacementId_interstitial_all;
        public static string mPlacementId_native_all;
        public static string mPlacementId_interstitial_all_pic;

        public override void InitSDK()
        {
            base.InitSDK();
            // Init success callback
            IdiomSDKManager.isInit = true;
            IdiomSDKManager.initLoad();
        }
    }
}
