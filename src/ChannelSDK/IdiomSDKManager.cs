/*
 * Static wrapper over one IADSDKManager ad backend, picked by package name in InitSDK. InitSDK
 * sets the platform and screen flags, creates TuoKeADManager or TopOnADManager, and fills
 * TopOnADManager's IDs through InitID before calling _manager.InitSDK(). Each public wrapper then
 * checks isInit before forwarding to _manager. Some wrappers also check canShowBanner, the
 * IdiomModel isBaiBao flag or debug mode, and those checks can short-circuit the success callback.
 * Rewarded-video and banner loads are throttled by Time.time stamps. Interstitials are limited to
 * one per 120 seconds of server time, with the timestamp stored in IdiomModel.
 */
using System;
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.nativecode;


namespace com.bribevex.ChannelSDK
{
	public class IdiomSDKManager
	{
	    /// <summary>
	    /// Assigned once per InitSDK call; every ad wrapper below forwards to it.
	    /// </summary>
	    private static IADSDKManager _manager;

	    /// <summary>
	    /// Writes the app ID, key and placement IDs for the current package into static fields of
	    /// TopOnADManager. A package with no matching case leaves those fields as they were.
	    /// InitSDK runs this after choosing _manager and before _manager.InitSDK(), even when the
	    /// chosen manager is TuoKeADManager.
	    /// </summary>
	    private static void InitID()
	    {
	        string packageName = com.bribevex.nativecode.NativeCodeGlobalInterface.GetPackageName();
	        switch(packageName)
	        {
	            case "cn.word.idiom":
	                TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
                    TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
                    TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
                    TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
                    TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
                    TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	                break;
	            case "cn.word.idiom.dy":
	                TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
	                TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
	                TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
	                TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
	                TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
	                TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	                break;
	            case "cn.word.idiom.ios":
	                TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
	                TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
	                TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
	                TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
	                TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
	                TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	                break;
	            case "cn.sky.idlegarden":
	                TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
	                TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
	                TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
	                TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
	                TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
	                TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	                break;
	            case "com.kx.dian.and":
	                TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
	                TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
	                TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
	                TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
	                TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
	                TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	                break;
	            case "com.new.idiom":
	            	TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
                    TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
                    TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
                    TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
                    TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
                    TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	                break;
	            case "cn.word.idiomnew":
	            	TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
                    TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
                    TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
                    TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
                    TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
                    TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	                break;
	            case "cn.pic.idiom":
	                TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
                    TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
                    TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
                    TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
                    TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
                    TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	                break;
	            case "cn.pic.idiom.kslm":
	                TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
                    TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
                    TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
                    TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
                    TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
                    TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	                break;
	            case "cn.pic.idiom.kszn":
	                TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
                    TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
                    TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
                    TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
                    TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
                    TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	                break;
	            case "cn.pic.idiom.yyb":
	                TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
                    TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
                    TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
                    TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
                    TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
                    TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	                break;
	            case "cn.pic.idiom.dy":
	                TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
                    TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
                    TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";   //穿山甲激励视频广告位id
                    TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID"; //穿山甲横幅广告位id(自渲染广告位)
                    TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";   //穿山甲全屏视频广告位id
                    TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";        //穿山甲信息流广告位id
	            	break;
	            // This is the only case that sets mPlacementId_interstitial_all_pic, so for every
	            // other package that field keeps whatever value it had.
	            case "com.kx.xiakexing":
	                TopOnADManager.mApp_ID = "YOUR_TOPON_APP_ID";
	                TopOnADManager.mApp_KEY = "YOUR_TOPON_APP_KEY";
	                TopOnADManager.mPlacementId_native_banner_all="YOUR_NATIVE_BANNER_PLACEMENT_ID";     //穿山甲横幅广告位id(自渲染广告位)
	                TopOnADManager.mPlacementId_rewardvideo_all="YOUR_REWARDVIDEO_PLACEMENT_ID";       //穿山甲激励视频广告位id
	                TopOnADManager.mPlacementId_interstitial_all="YOUR_INTERSTITIAL_PLACEMENT_ID";       //穿山甲全屏视频广告位id
                    TopOnADManager.mPlacementId_interstitial_all_pic="YOUR_INTERSTITIAL_PIC_PLACEMENT_ID"; //穿山甲全屏视频广告位id
	                TopOnADManager.mPlacementId_native_all="YOUR_NATIVE_PLACEMENT_ID";            //穿山甲信息流广告位id
	                break;
	        }
	        // Logs the resolved package and app ID so a missing case shows up as an unchanged ID.
	        LogManager.LogWarning("IdiomSDKManager.InitID:packageName=" + packageName + ",TopOnADManager.mApp_ID=" + TopOnADManager.mApp_ID);
	    }

	    /// <summary>
	    /// Maps two package names to other names and returns every other package name unchanged.
	    /// </summary>
	    public static string GetRedPackageName()
	    {
	    	string pack = com.bribevex.nativecode.NativeCodeGlobalInterface.GetPackageName();
	    	if(pack == "com.new.idiom") return "cn.block.eliminate100";
	    	if(pack == "cn.word.idiom") return "cn.word.idiom100";
	    	return pack;
	    }

	    public static int GetRedValue()
	    {
	    	return 300;
	    }

	    
	    /// <summary>
	    /// Platform codes compared by value; platform starts as TopOn and InitSDK switches it to
	    /// TouTiao for packages containing ".dy".
	    /// </summary>
	    private static string TouTiao = "1";
	    private static string TopOn = "2";
	    private static string platform = TopOn;
	    /// <summary>
	    /// Gate for every wrapper below; within this class it is set to true only in InitSDK, and
	    /// only for the TouTiao platform or the .tk package.
	    /// </summary>
	    public static bool isInit = false;
	    public static bool haveShowCompleteVideo = false;
	    /// <summary>
	    /// The banner wrappers return early while this is false; InitSDK sets it to true on both
	    /// platform branches.
	    /// </summary>
	    public static bool canShowBanner = true;
	    /// <summary>
	    /// Set to true in InitSDK on the non-TouTiao branch when the screen is not taller than
	    /// 1.833 times its width.
	    /// </summary>
	    public static bool canMaskWord = false;
		public static bool haveInitReyun = false;
	    
		public static void InitSDK()
		{
			string pack = com.bribevex.nativecode.NativeCodeGlobalInterface.GetPackageName();
			// This is a substring test, so ".dy" anywhere in the package name selects TouTiao.
			// Nothing in InitSDK sets platform back to TopOn.
			if(pack.Contains(".dy")) platform = TouTiao;
			if( platform == TouTiao){
				canShowBanner = true;
			}else{
				canShowBanner = true;
				float aspectRatio = 1.833f; // 宽纵横比
	            // The float cast avoids integer division. For example, 1920/1080 ≈ 1.78 is not
	            // above 1.833, so canMaskWord becomes true, while 2340/1080 ≈ 2.17 leaves it
	            // false.
	            if (!(((float)Screen.height / Screen.width) > aspectRatio))
	            {
	                canMaskWord = true;
	            }
	        }
			pack = com.bribevex.nativecode.NativeCodeGlobalInterface.GetPackageName();
			// Only the exact .tk package gets TuoKeADManager; every other package gets
			// TopOnADManager.
			if(pack == "cn.word.idiom.tk") _manager = new TuoKeADManager();
			else _manager = new TopOnADManager();
	    	InitID();
			_manager.InitSDK();
			// The TopOn path leaves isInit untouched here, so its wrappers stay inert until isInit
			// is set elsewhere.
			if( platform == TouTiao || pack == "cn.word.idiom.tk")
			{
				isInit = true;
	            initLoad();
			}
            //预约推送初始化
            IOSNotificationManager.Init();
		}

		/// <summary>
		/// Requests each ad type only when it is not already ready. The video check calls
		/// _manager.isVideoReady() directly, which avoids the "not ready" prompt that
		/// isVideoReady() dispatches.
		/// </summary>
		public static void initLoad()
		{
			if( !isInit) return;
	    	if(!_manager.isVideoReady()) loadVideo();
	    	if(!readyInterstitialAd()) loadInterstitialAd(null);
	    	if(!readyInterstitialPicAd()) loadInterstitialPicAd(null);
	    	if(!readyNative()) loadNative();
		}

	    /// <summary>
	    /// In isBaiBao or debug mode, this sends the progress and contribute messages and calls
	    /// successfunc without showing an ad. Otherwise it shows the video with a callback that
	    /// sends the same messages before successfunc. If no video is ready, it only calls
	    /// reloadVideo, and isVideoReady has already shown the prompt; failfunc is not called on
	    /// that path. successfunc is invoked without a null check.
	    /// </summary>
	    public static void ShowVideo(Action successfunc, Action failfunc = null, string reportKey = "", string reportValue = "")
	    {
	        if (Singleton<Context.Game.Idiom.IdiomModel>.Instance.isBaiBao||NativeCodeGlobalInterface.IsDebug())
	        {
	            MessageManager.Instance.SendPaymentProgressByVideo();
	            Singleton<Context.Game.Promote.PromoteMessage>.Instance.SendContribute();

                successfunc();
				return;
	        }
			
			if( isVideoReady()){
				showVideo(() => {
	                MessageManager.Instance.SendPaymentProgressByVideo();
	                Singleton<Context.Game.Promote.PromoteMessage>.Instance.SendContribute();
	                successfunc();
	            }, failfunc);
			}else{

                reloadVideo();
			}
	    }

	    /// <summary>
	    /// Throttle intervals in seconds, matching Time.time, for rewarded-video reloads (30) and
	    /// banner reloads (50).
	    /// </summary>
	    static float _checkReloadRewardVideoTime = 30f;
		static float _loadRewardVideoTime = 0f;

		static float _checkReloadBannerTime = 50f;
		static float _loadBannerTime = 0f;

	    /// <summary>
	    /// Records the request time that reloadVideo measures its 30-second throttle from.
	    /// </summary>
	    public static void loadVideo()
	    {
	        if (!isInit) return;

            _manager.loadVideo();
            _loadRewardVideoTime = Time.time;

        }

	    /// <summary>
	    /// Requests a new video only when none is ready and more than 30 seconds have passed since
	    /// the last loadVideo. For example, after a load at t=100, a call at t=120 does nothing and
	    /// a call at t=131 loads. The readiness check here also dispatches the "not ready" prompt.
	    /// </summary>
	    public static void reloadVideo()
	    {
	        if (!isInit) return;

	        if (isVideoReady())
	        {
	            return;
	        }

            if (Time.time - _loadRewardVideoTime > _checkReloadRewardVideoTime)
	        {
	            loadVideo();
	        }
	    }

	    /// <summary>
	    /// Has its own isBaiBao or debug bypass that calls successfunc without an ad. Unlike
	    /// ShowVideo, this bypass sends no progress messages.
	    /// </summary>
	    public static void showVideo (Action successfunc, Action failfunc)
	    {
	        if (!isInit)
	            return;
	        if (Singleton<Context.Game.Idiom.IdiomModel>.Instance.isBaiBao||NativeCodeGlobalInterface.IsDebug())
	        {
	            successfunc();
	            return;
	        }
	        _manager.showVideo (successfunc, failfunc);
	    }
	    

	    /// <summary>
	    /// Besides returning readiness, this logs the result and dispatches a UI prompt every time
	    /// it is false, including before init. Any caller that polls it will show that prompt.
	    /// </summary>
	    public static bool isVideoReady ()
	    {
	        bool isready;
	        if (!isInit) {
	            isready = false;
	        } else {
	            isready = _manager.isVideoReady();
	        }

	        LogManager.LogWarning ("Developer isReady video...." + isready);
	        
	        if (!isready)
	        {
				Singleton<Context.UI.UISignalManager>.Instance.ShowPromptSignal.Dispatch ("视频还没有准备好, 稍后再试");
	        }
	        
	        return isready;
	    }

	    public static void cleanVideoAD ()
	    {
	        if (!isInit) {
	            return;
	        }

	        LogManager.LogWarning("Developer cleanad ....");
	        _manager.cleanVideoAD ();
	    }

	    /// <summary>
	    /// In debug mode, this returns before anything else. It requests a fresh banner on the
	    /// first call (_loadBannerTime still 0) or after more than 50 seconds; otherwise it reshows
	    /// the current banner. For example, after a load at t=10, a call at t=40 reshows and a call
	    /// at t=61 loads.
	    /// </summary>
	    public static void loadBannerAd ()
	    {
	        if (!canShowBanner || NativeCodeGlobalInterface.IsDebug()) return;

	        if (!isInit) {
	            return;
	        }

	        if (Time.time - _loadBannerTime > _checkReloadBannerTime || _loadBannerTime == 0f)
	        {
	            _manager.loadBannerAd();
				_loadBannerTime = Time.time;
	        }
	        else
	        {
	            reshowBannerAd();
	        }
	    }

	    public static void showBannerAd ()
	    {
	        if(!canShowBanner) return;

	        if (!isInit) {
	            return;
	        }

	        _manager.showBannerAd ();
	    }

	    public static void showBannerAdRect ()
	    {
			if(!canShowBanner) return;
			
	        if (!isInit) {
	            return;
	        }

	        _manager.showBannerAdRect ();
	    }

	    /// <summary>
	    /// Mirrors loadBannerAd's 50-second window. Past it, the banner is removed because the next
	    /// load will request a new one; inside it, the banner is only hidden so reshowBannerAd can
	    /// bring it back.
	    /// </summary>
	    public static void removeBannerAd ()
	    {
			if(!canShowBanner) return;

	        if (!isInit) {
	            return;
	        }

	        if (Time.time - _loadBannerTime > _checkReloadBannerTime)
	        {
	            _manager.removeBannerAd();
	        }
	        else
	        {
	            hideBannerAd();
	        }
	    }

	    public static void hideBannerAd ()
	    {
			if(!canShowBanner) return;

	        if (!isInit) {
	            return;
	        }

	        _manager.hideBannerAd ();
	    }

	    public static void reshowBannerAd ()
	    {
			if(!canShowBanner) return;

	        if (!isInit) {
	            return;
	        }

	        _manager.reshowBannerAd ();
	    }

	    /// <summary>
	    /// Returns false, without asking _manager, when banners are disabled or the SDK is not
	    /// initialised.
	    /// </summary>
	    public static bool readyBannerAd ()
	    {
			if(!canShowBanner) return false;

	        if (!isInit) 
	        {
	            return false;
	        }

	        return _manager.readyBannerAd ();
	    }

	    /// <summary>
	    /// Unlike readyInterstitialAd, this is not gated by isBaiBao, so a load can still be
	    /// requested in that mode.
	    /// </summary>
	    public static void loadInterstitialAd (Action loadsuccess)
	    {
	        if (!isInit) 
	        {
	            return;
	        }

	        _manager.loadInterstitialAd (loadsuccess);
	    }

		public static int interstitialCount = 0;
		/// <summary>
		/// Uses -1 as the "not read yet" value; the first showInterstitialAd reads it from config
		/// and caches it. In the shown code it is only logged.
		/// </summary>
		private static int adRate = -1;
	    /// <summary>
	    /// In isBaiBao or debug mode, this calls showsuccess without an ad. Otherwise it also skips
	    /// the ad, still calling showsuccess, while 120000 ms of server time or less have passed
	    /// since the last show. For example, last=1,000,000 and now=1,100,000 gives 100,000, so the
	    /// ad is skipped; at now=1,130,000 it is shown.
	    /// </summary>
	    public static void showInterstitialAd (Action showsuccess)
	    {
	        if (!isInit)
	            return;
	        if (Singleton<Context.Game.Idiom.IdiomModel>.Instance.isBaiBao||NativeCodeGlobalInterface.IsDebug())
	        {
	            if (showsuccess != null)
	            {
	                showsuccess();
	            }
	            return;
	        }

            if (adRate < 0)
            {
                adRate = ConfigManager.AppInfoConfig.GetAppAdRate();
            }
            Debug.Log("插屏显示频率关卡数" + adRate);
            long lastShowTime = Singleton<Context.Game.Idiom.IdiomModel>.Instance.LastShowInterstitialAdTime;
            if ((ManagerMediator.SystemTimeManager.ServerTime - lastShowTime) <= 120 * 1000)
            {
                if (showsuccess != null)
                {
                    showsuccess();
                }
                return;
            }

            // The timestamp is stored and saved before the show is requested, so the cooldown
            // starts even if the manager fails to show.
            Singleton<Context.Game.Idiom.IdiomModel>.Instance.LastShowInterstitialAdTime = ManagerMediator.SystemTimeManager.ServerTime;
            Singleton<Context.Game.Idiom.IdiomModel>.Instance.SaveData();
            _manager.showInterstitialAd(showsuccess);
	    }

        /// <summary>
        /// Shows an interstitial with no cooldown and no success callback from the caller, and
        /// reports the show as "BackApp". When none is ready, including in isBaiBao mode where
        /// readyInterstitialAd returns false, it logs an error and starts a load instead.
        /// </summary>
        public static void showInterstitialAdNow()
        {
            if (!isInit)
                return;
            if (readyInterstitialAd())
            {
                _manager.showInterstitialAd(()=> 
                {
                    AllSDKManager.FullScreenReport("show", "BackApp");
                });
            }
            else
            {
                LogManager.LogError("not have InterstitialAd");
                _manager.loadInterstitialAd(null);

            }
        }

	    /// <summary>
	    /// Returns false in isBaiBao mode, which makes initLoad and showInterstitialAdNow treat the
	    /// ad as not ready.
	    /// </summary>
	    public static bool readyInterstitialAd ()
	    {
	        if (!isInit || Singleton<Context.Game.Idiom.IdiomModel>.Instance.isBaiBao)
	        {
	            return false;
	        }
	        return _manager.readyInterstitialAd ();
	    }


	    public static void loadInterstitialPicAd (Action loadsuccess)
	    {
	        if (!isInit) 
	        {
	            return;
	        }
			_manager.loadInterstitialPicAd (loadsuccess);
	    }


	    /// <summary>
	    /// Unlike showInterstitialAd, this applies no 120-second cooldown and does not touch
	    /// LastShowInterstitialAdTime.
	    /// </summary>
	    public static void showInterstitialPicAd (Action showsuccess)
	    {
	        if (!isInit)
	            return;
	        if (Singleton<Context.Game.Idiom.IdiomModel>.Instance.isBaiBao||NativeCodeGlobalInterface.IsDebug())
	        {
	            if (showsuccess != null)
	            {
	                showsuccess();
	            }
	            return;
	        }
			_manager.showInterstitialPicAd(showsuccess);
	    }

	    public static bool readyInterstitialPicAd ()
	    {
	        if (!isInit)
	        {
	            return false;
	        }
			return _manager.readyInterstitialPicAd ();
	    }

		

	    public static bool isShowNative = false;

	    /// <summary>
	    /// Both loadNative overloads return without loading in isBaiBao or debug mode.
	    /// </summary>
	    public static void loadNative()
	    {
	        if (!isInit||Singleton<Context.Game.Idiom.IdiomModel>.Instance.isBaiBao||NativeCodeGlobalInterface.IsDebug())
	        {
	            return;
	        }

	        _manager.loadNative();
	    }

	    public static void loadNative(Action loadsuccess)
	    {
	        if (!isInit || Singleton<Context.Game.Idiom.IdiomModel>.Instance.isBaiBao || NativeCodeGlobalInterface.IsDebug())
	        {
	            return;
	        }

	        _manager.loadNative(loadsuccess);
	    }

	    /// <summary>
	    /// The parameterless overload is gated only by isInit, whereas showNative(int) also returns
	    /// in isBaiBao or debug mode.
	    /// </summary>
	    public static void showNative ()
	    {
	        if (!isInit) 
	        {
	            return;
	        }

	        UnityEngine.Debug.Log ("Developer show native....");
	        _manager.showNative ();
	    }

	    public static void showNative(int posy)
	    {
	        if (!isInit || Singleton<Context.Game.Idiom.IdiomModel>.Instance.isBaiBao || NativeCodeGlobalInterface.IsDebug())
	        {
	            return;
	        }

	        UnityEngine.Debug.Log("Developer show native....");
	        _manager.showNative(posy);
	    }

	    /// <summary>
	    /// Like showNativeTop, this is gated only by isInit and has no isBaiBao or debug check.
	    /// </summary>
	    public static void showNativeDown()
	    {
	        if (!isInit) 
	        {
	            return;
	        }

	        UnityEngine.Debug.Log ("Developer show native down....");
	        _manager.showNativeDown ();
	    }

	    public static void showNativeTop()
	    {
	        if (!isInit)
	        {
	            return;
	        }

	        UnityEngine.Debug.Log ("Developer show native top....");
	        _manager.showNativeTop ();
	    }

	    /// <summary>
	    /// Returns false in isBaiBao mode, even though an ad may already be loaded.
	    /// </summary>
	    public static bool readyNative ()
	    {
	        if (!isInit || Singleton<Context.Game.Idiom.IdiomModel>.Instance.isBaiBao)
	        {
	            return false;
	        }
	        return _manager.readyNative();
	    }

	    public static void cleanNative ()
	    {
	        if (!isInit) 
	        {
	            return;
	        }

	        UnityEngine.Debug.Log ("Developer cleanView native....");
	        _manager.cleanNative ();
	    }
	}
}
