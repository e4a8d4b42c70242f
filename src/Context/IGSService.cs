namespace com.bribevex.Context
{
    /// <summary>
    /// 游戏服务接口，命令里注入，目前没有成员
    /// </summary>
    public interface IGSService
    {
    }
}
