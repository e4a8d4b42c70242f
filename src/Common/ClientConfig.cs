/*
 * Client-wide settings loaded from data. They cover the channel name, crash reporting and debug
 * switches, social app keys, server base URLs, design resolution, wait-UI and timeout timings,
 * screen blur parameters, and input throttling and click-versus-swipe thresholds. The class only
 * holds values.
 */
using UnityEngine;

namespace com.bribevex.Common
{
	[System.Serializable]
	public class ClientConfig : JsonData
	{
		public string Channel;
		public bool BuglyDebugMode;
		public string AutoReportLogLevel;
		public string BuglyAppIDForAndroid;
		public string BuglyAppIDForIOS;
		public string Wechatappid;
		public string WechatappSecretst;
		public bool IsEnableDebug;
		public bool DebugLogInReleaseBuild;
		
		public string CDNServerBaseURL;
		public string DownloadServerBaseURL;
		public string UploadServerBaseURL;

		public Vector2 DatumResolution;
		public float ShowWaitServerUITime;
		public float LiuHaiScreenEdgeDistance;
		public float ShowWaitServerUITimeAfterCGLogin;
		public float WaitServerResponseTimeout;
		public bool ShowScreenBlur;
		public int ScreenBlurDownSampleNum;
		public float ScreenBlurSpreadSize;
		public int ScreenBlurIterations;
		public float MinSendMessageInterval;
		public float MinClickInterval;
		public float ClickSwipeTimeSensitivity;
		public float ClickSwipeDistanceSensitivity;
	}
}
