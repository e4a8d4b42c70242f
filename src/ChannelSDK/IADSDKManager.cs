/*
 * Defines the ad operations that one platform implementation supplies, in four groups: rewarded
 * video, banner, interstitial (two variants, the second marked Pic, each with its own load, show
 * and ready check) and native feed. Results come back through the Action callbacks, and the bool
 * methods report whether an ad of that kind can be shown.
 */
using System;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// Ad platform interface: IdiomSDKManager picks one implementation by package name (TopOn / TuoKe) and calls ads only through it.
    /// </summary>
    public interface IADSDKManager
    {
        void InitSDK();

        #region 激励视频
        bool isVideoReady();
        void loadVideo();
        /// <summary>
        /// successfunc and failfunc let the caller tell a completed view from a failed one.
        /// </summary>
        void showVideo(Action successfunc, Action failfunc);
        void cleanVideoAD();
        #endregion

        #region 横幅
        void loadBannerAd();
        void showBannerAd();
        void showBannerAdRect();
        void removeBannerAd();
        void hideBannerAd();
        void reshowBannerAd();
        bool readyBannerAd();
        #endregion

        #region 插屏
        void loadInterstitialAd(Action loadsuccess);
        void showInterstitialAd(Action showsuccess);
        bool readyInterstitialAd();
        void loadInterstitialPicAd(Action loadsuccess);
        void showInterstitialPicAd(Action showsuccess);
        bool readyInterstitialPicAd();
        #endregion

        #region 信息流
        void loadNative(Action loadsuccess = null);
        void showNative(int posy = 0);
        void showNativeDown();
        void showNativeTop();
        bool readyNative();
        void cleanNative();
        #endregion
    }
}
