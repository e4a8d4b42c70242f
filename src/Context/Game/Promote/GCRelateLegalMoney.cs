namespace com.bribevex.Context.Game.Promote
{
    /// <summary>
    /// 提现返回，路径：getRelateLegalMoney
    /// </summary>
    public class GCRelateLegalMoney : GCUserRelateInfoBase
    {


    }
}
