namespace com.bribevex.SDK.RedPacket
{
    using com.bribevex.ChannelSDK;
    using com.bribevex.Common;
    using com.bribevex.Context.Game.Idiom;

    /// <summary>
    /// Red packet callbacks of the idiom game: opening a red packet first shows a video, then claims it (redPackGain).
    /// </summary>
    public class RedPacketListenerCustom : RedPacketListener
    {
        public override void onOpen()
        {
            // Record the click time so it is not opened again within 15 s (RedPacketManager.WaitOpenHandler)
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
