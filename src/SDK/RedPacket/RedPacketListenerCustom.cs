namespace com.bribevex.SDK.RedPacket
{
    using com.bribevex.ChannelSDK;
    using com.bribevex.Common;
    using com.bribevex.Context.Game.Idiom;

    /// <summary>
    /// 成语游戏的红包回调: 点开红包先看视频, 看完再领 (redPackGain)
    /// </summary>
    public class RedPacketListenerCustom : RedPacketListener
    {
        public override void onOpen()
        {
            // 记下点击时间, 15 秒内不重复打开 (RedPacketManager.WaitOpenHandler)
            IdiomModel.Instance.LastClickRedOpenTime = ManagerMediator.SystemTimeManager.ServerTime;
            IdiomModel.Instance.IsTurnGetRed = false;
            IdiomSDKManager.ShowVideo(() =>
            {
                RedPacketManager.Instance.OpenRedPacket();
                AllSDKManager.RewardReport("rewardSuccess", "openRedPacket");
            }, () =>
            {
                RedPacketManager.Instance.IsClickOpen = false;
            }, "", "");
        }
    }
}
