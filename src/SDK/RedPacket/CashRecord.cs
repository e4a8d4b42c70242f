namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// The latest withdrawal record (shown in the withdrawal record panel).
    /// </summary>
    public class CashRecord
    {
        public string cashDate;
        public int cashNum;
        public string cashID;
        public bool isShenHe;
    }
}
