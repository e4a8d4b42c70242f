namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// Ad slot config: report slot id/key for rewarded videos (placeholders, like the YOUR_* ad ids in IdiomSDKManager).
    /// </summary>
    public static class TGADConfig
    {
        public static class Video
        {
            /// <summary>
            /// Turntable reward video.
            /// </summary>
            public const string TURNTABLEREWARDPORT_ID = "YOUR_TURNTABLE_REWARD_PORT_ID";
            public const string TURNTABLEREWARDPORT_KEY = "YOUR_TURNTABLE_REWARD_PORT_KEY";
        }
    }
}
