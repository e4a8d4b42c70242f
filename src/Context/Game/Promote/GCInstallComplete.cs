namespace com.bribevex.Context.Game.Promote
{
    /// <summary>
    /// 安装成功返回，路径：installComplete
    /// </summary>
    public class GCInstallComplete : PromoteGCBase
    {

    }
}
