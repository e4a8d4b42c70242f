namespace com.bribevex.Context.Game.Promote
{
    /// <summary>
    /// 获取用户关系详情返回，路径：userRelateInfo
    /// </summary>
    public class GCUserRelateInfo : GCUserRelateInfoBase
    {
        
    }

    
}
