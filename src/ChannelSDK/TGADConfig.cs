namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// 广告位配置: 激励视频的上报位 id/key (占位值, 同 IdiomSDKManager 里的 YOUR_* 广告 id)
    /// </summary>
    public static class TGADConfig
    {
        public static class Video
        {
            /// <summary>
            /// 转盘奖励视频
            /// </summary>
            public const string TURNTABLEREWARDPORT_ID = "YOUR_TURNTABLE_REWARD_PORT_ID";
            public const string TURNTABLEREWARDPORT_KEY = "YOUR_TURNTABLE_REWARD_PORT_KEY";
        }
    }
}
