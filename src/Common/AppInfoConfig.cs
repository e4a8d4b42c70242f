/*
 * Holds per-package app settings loaded from data and answers queries about the package that is
 * running. Init builds a static dictionary from the serialized entry list, keyed by BundleID. Each
 * getter asks the native layer for the package name, trims it and looks up the entry through
 * GetAppByBundleID. It then turns that entry's string fields into strings, ints or bools, and
 * returns null, false or a fixed number when the package is unlisted. Init must run before any
 * getter, because every lookup reads the dictionary that Init creates.
 */
using UnityEngine;
using System.Collections.Generic;
using com.bribevex;
using com.bribevex.nativecode;

namespace com.bribevex.Common
{
	[System.Serializable]
	public class AppInfoConfig : JsonData
	{
		/// <summary>
		/// Serialized list of entries and the only source for the lookup dictionary; when it stays
		/// null, no dictionary is built.
		/// </summary>
		[SerializeField]
		private List<AppInfo> _appMap = null;
		/// <summary>
		/// Static, so all instances share it and it is built once per process. A later Init on any
		/// instance leaves it as it is, even if that instance's _appMap differs.
		/// </summary>
		private static IDictionary<string, AppInfo> _bundleIDInfoDict = null;

		public string CDNServerBaseURL;
		public string DownloadServerBaseURL;
		public string DownloadServerTrueURL;
		public string ServerBaseURL;
		public string ShareURL;
        public string ShareCheckURL;

		/// <summary>
		/// Entry point that prepares the lookup; call it before any getter.
		/// </summary>
		public void Init()
		{
			TouchDict();
		}

		private void TouchDict()
		{
            // In isBaiBao mode the loaded list is replaced with a single default entry and the
            // server URL is overwritten. Because the dictionary is static, the replacement only
            // affects lookups if no dictionary has been built yet.
            if (Singleton<com.bribevex.Context.Game.Idiom.IdiomModel>.Instance.isBaiBao)
            {
                var info = new AppInfo();
                info.initDefaultData();
                _appMap = new List<AppInfo>();
                _appMap.Add(info);
                ServerBaseURL = "https://api-game.example:8200/";
            }

            
			// Stops when the dictionary already exists or there is nothing to build it from.
			if (_bundleIDInfoDict != null || _appMap == null) {
				return;
			}

			_bundleIDInfoDict = new Dictionary<string, AppInfo>(_appMap.Count);
			foreach (AppInfo each in _appMap) {
				// Checking first means that for a duplicate BundleID the first entry is kept. For
				// example, two entries with the same ID leave only the earlier one, and
				// Dictionary.Add never sees the duplicate key.
				if (!ExistBundleID(each.BundleID)) {
					_bundleIDInfoDict.Add(each.BundleID, each);
				}
			}
		}

		/// <summary>
		/// Reads the static dictionary directly, so it relies on TouchDict having built it.
		/// </summary>
		public bool ExistBundleID(string bundleID)
		{
			return _bundleIDInfoDict.ContainsKey(bundleID);
		}

		/// <summary>
		/// This logs and returns null when the package is not listed. The getters below then return
		/// null, false, or the number of the default entry (see initDefaultData).
		/// </summary>
		public AppInfo GetAppByBundleID(string bundleID)
		{
			if (!ExistBundleID(bundleID)) {
				LogManager.LogError("bundleID is not found, ", bundleID);
				return null;
			}

			return _bundleIDInfoDict[bundleID];
		}

        public string GetAppFValue()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName() ;
            // The null-conditional ends the whole chain when the package is unlisted, so Trim is
            // not reached and the result is null.
            return GetAppByBundleID(packageName.Trim())?.FValue.Trim();
        }

        public int GetAppVersion()
        {
            // For an unlisted package, null goes to Version.GetVersionNum, and that method decides
            // the number.
            var packageName = NativeCodeGlobalInterface.GetPackageName();

            AppInfo appInfo = GetAppByBundleID(packageName.Trim());
            if (appInfo == null)
                return Version.GetVersionNum(null);
            return Version.GetVersionNum(appInfo.Version);
        }

        public string GetAppDownloadUrl()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName() ;
            return GetAppByBundleID(packageName.Trim())?.DownloadUrl;
        }

        public string GetAppDownloadInfo()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName() ;
            return GetAppByBundleID(packageName.Trim())?.DownloadInfo;
        }

        public string GetAppServerList()
        {
            // Returns a constant; neither the package lookup nor AppInfo.List is used.
            return "serverlist";
        }

        /// <summary>
        /// The fallback 2 equals the ShowRate default in initDefaultData. A listed entry's text
        /// goes through StringUtils.ToInt.
        /// </summary>
        public int GetAppAdRate()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:"+ packageName);
            AppInfo appInfo = GetAppByBundleID(packageName.Trim());
            Debug.Log(appInfo);
            if (appInfo == null)
                return 2;
            Debug.Log(appInfo.ShowRate);
            return StringUtils.ToInt(appInfo.ShowRate);
        }
        /// <summary>
        /// The fallback 120 equals the TiliTime default.
        /// </summary>
        public int GetAppTiliTime()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + packageName);
            AppInfo appInfo = GetAppByBundleID(packageName.Trim());
            Debug.Log(appInfo);
            if (appInfo == null)
                return 120;
            Debug.Log(appInfo.TiliTime);
            return StringUtils.ToInt(appInfo.TiliTime);
        }

        /// <summary>
        /// The fallback 20 equals the MaxTiLiCount default.
        /// </summary>
        public int GetAppMaxTiliCount()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + packageName);
            AppInfo appInfo = GetAppByBundleID(packageName.Trim());
            Debug.Log(appInfo);
            if (appInfo == null)
                return 20;
            Debug.Log(appInfo.MaxTiLiCount);
            return StringUtils.ToInt(appInfo.MaxTiLiCount);
        }

        /// <summary>
        /// The fallback 40 equals the RedTime default.
        /// </summary>
        public int GetAppRedTime()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + packageName);
            AppInfo appInfo = GetAppByBundleID(packageName.Trim());
            Debug.Log(appInfo);
            if (appInfo == null)
                return 40;
            Debug.Log(appInfo.RedTime);
            return StringUtils.ToInt(appInfo.RedTime);
        }

        public string GetAppDebugVersion()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName() ;
            Debug.Log("GetAppDebugVersion:packageName:" + packageName);
            return GetAppByBundleID(packageName.Trim())?.DebugVersion.Trim();
        }

        public string GetAppNextVersion()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim())?.NextVersion.Trim();
        }

        public string GetAppNextVersions()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim())?.NextVersions.Trim();
        }

        /// <summary>
        /// Only an exact "1" after trimming counts: " 1 " gives true and "2" gives false. An
        /// unlisted package compares null with "1" and gives false.
        /// </summary>
        public bool GetAppIsTurn()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim())?.Turn.Trim() == "1";
        }

        public bool GetAppIsIOSScore()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim())?.IOSScore.Trim() == "1";
        }

        public bool GetAppIsQuick()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim())?.IsQuick.Trim() == "1";
        }

        /// <summary>
        /// Unlike the flag getters, any value except "0" forces an update, so "1" and "2" both give
        /// true.
        /// </summary>
        public bool IsForceUpdate()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            AppInfo appInfo = GetAppByBundleID(packageName.Trim());
            if (appInfo == null)
                return false;
            return appInfo.ForceUpdate.Trim() != "0";
        }

        /// <summary>
        /// The fallback 1 equals the OpenAdByRedViewCount default.
        /// </summary>
        public int GetOpenAdByRedViewCount()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            AppInfo appInfo = GetAppByBundleID(packageName.Trim());

            if (appInfo == null)
                return 1;

            return StringUtils.ToInt(appInfo.OpenAdByRedViewCount);
        }

        /// <summary>
        /// The version matches if it equals NextVersion exactly, or stands in NextVersions as a
        /// whole version. With the default data, "1.1" does not match inside "1.1.1".
        /// </summary>
        public bool IsNextVersion()
        {
            string curVersion = com.bribevex.Common.Version.GetAndroidAppVersion();
            
            // Reads through ConfigManager.AppInfoConfig instead of this instance, so the answer
            // comes from the globally registered config.
            string nextVersion = ConfigManager.AppInfoConfig.GetAppNextVersion();

            string nextVersions = ConfigManager.AppInfoConfig.GetAppNextVersions();
            
            bool isNextVersion = false;
            // For an unlisted package nextVersion is null, Equals returns false, and the list
            // check decides. With the default entry, version "9.0.8" matches here.
            if (curVersion.Equals(nextVersion))
            {
                isNextVersion = true;
            }
            else if (com.bribevex.Common.Version.IsInList(nextVersions, curVersion))
            {
                isNextVersion = true;
            }
            LogManager.LogWarning("next version : " + nextVersion + ", nexts : " + nextVersions + ", f : " + isNextVersion);

            return isNextVersion;
        }

        //自有应用
        public static bool isLBWan()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();

            if (Global.YouCheng182PackageName.Equals(packageName) || Global.XuanZang425PackageName.Equals(packageName) || Global.LBWanPackageName.Equals(packageName))
                return true;

            return false;
        }

        /// <summary>
        /// Either condition sends updates through the browser. An unlisted package counts as not
        /// quick.
        /// </summary>
        public bool IsUpdateByBrowser()
        {
            // The OR short-circuits, so for those packages GetAppIsQuick is not called.
            return isLBWan() || GetAppIsQuick();

        }

        /// <summary>
        /// This getter and the three after it return raw text without trimming. The default entry
        /// never sets these fields, so they return null in that case.
        /// </summary>
        public string GetAppShareVersions()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim())?.ShareVersions;
        }
        public string GetAppShareAPK()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim())?.ShareAPK;
        }

        public string GetAppShareID()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim())?.ShareID;
        }

        public string GetAppAppleID()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim())?.AppleID;
        }

        public bool GetIsShowRelation()
        {
            var packageName = NativeCodeGlobalInterface.GetPackageName();
            // No trimming, so only an exact "1" is true. The default entry leaves Relation null,
            // which gives false.
            return GetAppByBundleID(packageName.Trim())?.Relation == "1";
        }
		/// <summary>
		/// Every field is text, including numbers and flags; the getters above convert them.
		/// </summary>
		[System.Serializable]
		public class AppInfo
		{
			public string BundleID;
			public string FValue;
			public string ForceUpdate;
			public string ID;
			public string Version;
            public string DebugVersion;
            public string NextVersion;
            public string NextVersions;
            public string DownloadUrl;
            public string DownloadInfo;
            public string IsQuick;
			public string List;
			public string ShowRate;
			public string TiliTime;
            public string RedTime;
            public string MaxTiLiCount;
            public string Turn;
            public string IOSScore;
			public string ShareVersions;
			public string ShareAPK;
			public string ShareID;
			public string AppleID;
            public string Relation;
            public string OpenAdByRedViewCount;
            /// <summary>
            /// Fills the entry used in isBaiBao mode. Fields it does not assign, such as the share
            /// fields, AppleID, Relation and IOSScore, stay null.
            /// </summary>
            public void initDefaultData()
            {
                BundleID = "com.kx.xiakexing";
			    FValue = "0";
			    ForceUpdate = "1";
			    ID = "0";
			    Version = "1.0.0";
                DebugVersion = "1.0.0";
                NextVersion = "9.0.8";
                NextVersions = "1.1.1";
                DownloadUrl = "";
                DownloadInfo = "请下载最新版本，优化了游戏功能";
                IsQuick = "0";
			    List = "serverlist";
			    ShowRate = "2";
			    TiliTime = "120";
                MaxTiLiCount = "20";
                RedTime = "40";
                Turn = "0";
                OpenAdByRedViewCount = "1";
            }
		}
	}
}
