// Stand-in for the ad networks' SDKs (TopOn, TuoKe): no ad service is here. Ads load at once; a shown
// rewarded video completes and calls back success; a TopOn init succeeds and turns IdiomSDKManager on.
using System;
using UnityEngine;

namespace com.bribevex.ChannelSDK
{
    public abstract class ADManagerStandIn : IADSDKManager
    {
        private bool _videoLoaded;
        private bool _interstitialLoaded;
        private bool _interstitialPicLoaded;
        private bool _nativeLoaded;
        private bool _bannerLoaded;

        public virtual void InitSDK()
        {
            Debug.Log(this.GetType().Name + ".InitSDK");
        }

        public bool isVideoReady()
        {
            return this._videoLoaded;
        }

        public void loadVideo()
        {
            this._videoLoaded = true;
        }

        public void showVideo(Action successfunc, Action failfunc)
        {
            if (!this._videoLoaded)
            {
                if (failfunc != null)
                {
                    failfunc();
                }
                return;
            }
            // After a watched video the SDK bridge reloads at once (and finishes at once), so the next one can play too
            Debug.Log(this.GetType().Name + ".showVideo completed");
            successfunc();
        }

        public void cleanVideoAD()
        {
            this._videoLoaded = false;
        }

        public void loadBannerAd()
        {
            this._bannerLoaded = true;
        }

        public void showBannerAd()
        {
        }

        public void showBannerAdRect()
        {
        }

        public void removeBannerAd()
        {
            this._bannerLoaded = false;
        }

        public void hideBannerAd()
        {
        }

        public void reshowBannerAd()
        {
        }

        public bool readyBannerAd()
        {
            return this._bannerLoaded;
        }

        public void loadInterstitialAd(Action loadsuccess)
        {
            this._interstitialLoaded = true;
            if (loadsuccess != null)
            {
                loadsuccess();
            }
        }

        public void showInterstitialAd(Action showsuccess)
        {
            this._interstitialLoaded = false;
            if (showsuccess != null)
            {
                showsuccess();
            }
        }

        public bool readyInterstitialAd()
        {
            return this._interstitialLoaded;
        }

        public void loadInterstitialPicAd(Action loadsuccess)
        {
            this._interstitialPicLoaded = true;
            if (loadsuccess != null)
            {
                loadsuccess();
            }
        }

        public void showInterstitialPicAd(Action showsuccess)
        {
            this._interstitialPicLoaded = false;
            if (showsuccess != null)
            {
                showsuccess();
            }
        }

        public bool readyInterstitialPicAd()
        {
            return this._interstitialPicLoaded;
        }

        public void loadNative(Action loadsuccess = null)
        {
            this._nativeLoaded = true;
            if (loadsuccess != null)
            {
                loadsuccess();
            }
        }

        public void showNative(int posy = 0)
        {
        }

        public void showNativeDown()
        {
        }

        public void showNativeTop()
        {
        }

        public bool readyNative()
        {
            return this._nativeLoaded;
        }

        public void cleanNative()
        {
            this._nativeLoaded = false;
        }
    }
}
