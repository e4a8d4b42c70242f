/*
 * String identifiers carried in the Type field of server messages. MessageManager.DispatchMessage
 * handles some of them itself and sends the rest on to PromoteMessage. They are const so that they
 * can serve as switch case labels.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// Matching is ordinal and case-sensitive, so the server must send these values exactly as
    /// written here.
    /// </summary>
    public class MessageType
    {
        public const string WeiXinLogin = "juniorWeixinLogin";

        public const string WeChatCash = "juniorWeixinCash";

        public const string LoginMessage = "LOGIN";

        public const string PaymentProgress = "PAYMENT_PROGRESS";

        public const string AddPaymentProgress = "ADD_PAYMENT_PROGRESS";

        /// <summary>
        /// The constant's name and its value differ; dispatch matches on the value CONFIG, and the
        /// reply is handled as a GCPaymentCondition.
        /// </summary>
        public const string PaymentCondition = "CONFIG";

        public const string PaymentRecord = "PAYMENT_RECORD";

        /// <summary>
        /// MessageManager's switch has no case for this constant or for the others below it, except
        /// the four PHONE_ entries, so those messages are dispatched by PromoteMessage.
        /// </summary>
        public const string VideoRedPacket = "RECEIVE_VIDEO_MONEY";

        public const string ReceiveLevelUpRedPackMessage = "RECEIVE_LEVEL_RED_PACK";

        public const string ReceiveRandomGoldMessage = "RECEIVE_RANDOM_GOLD";

        public const string ReceiveTimeGoldMessage = "RECEIVE_TIME_GOLD";

        public const string ReceiveVideoGoldMessage = "RECEIVE_VIDEO_GOLD";

        public const string DailyBonusMessage = "DAILY_BONUS";

        public const string LuckyZhuanPanMessage = "LUCKY_ZHUAN_PAN";

        public const string ReceiveTriggerRedPackMessage = "RECEIVE_TRIGGER_RED_PACK";

        public const string ReceiveEnergyMessage = "RECEIVE_ENERGY";

        public const string ReceiveOnceRedPackMessage = "RECEIVE_ONCE_RED_PACK";

        public const string ShowRedPackAmountMessage = "SHOW_RED_PACK_AMOUNT";

        public const string HeartBeatMessage = "HEART_BEAT";

        public const string WelComeXingYeMessage = "GREET_WEALTH";

        /// <summary>
        /// This value and the next three PHONE_ values are handled in MessageManager by
        /// ChipHandleMessage.HandleMessage, each with its own reply type.
        /// </summary>
        public const string PhoneInitMessage = "PHONE_INIT";

        public const string PhoneSignMessage = "PHONE_SIGN";

        public const string PhoneDrawMessage = "PHONE_DRAW";

        //领取现金成功返回地址和兑换光信息
        public const string PhoneAddressMessage = "PHONE_ADDRESS";

        public const string ServerGiftInitMessage = "ACTIVITY_OPEN_INIT";

        public const string ServerGiftMessage = "ACTIVITY_OPEN";

        public const string NewerAwardMessage = "BEGINNER_DRAW_INFO";

        public const string NewerAwardProgressMessage = "BEGINNER_DRAW";

        public const string NewerAwardRecordMessage = "BEGINNER_DRAW_RECORD";

        public const string RandomEventInit = "RENTER_EVENT_INIT";

        public const string RandomEventKouGold = "RENTER_EVENT_DEDUCT_GOLD";

        public const string RandomEventResult = "RENTER_EVENT_RESULT";

        public const string HundredCashInfo = "HUNDRED_CASH_INFO";

        public const string HundredCashShare = "HUNDRED_CASH_SHARE";

        public const string FriendInit = "INVITE_INIT";

        public const string FriendInviteSuccess = "INVITE_SUCCESS";
    }
}
