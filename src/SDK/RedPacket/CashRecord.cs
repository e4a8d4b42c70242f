namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// 最近一笔提现记录 (提现记录面板显示)
    /// </summary>
    public class CashRecord
    {
        public string cashDate;
        public int cashNum;
        public string cashID;
        public bool isShenHe;
    }
}
