namespace com.bribevex.Context
{
    /// <summary>
    /// 处理服务器消息的命令，实现者注入 MessageContent
    /// </summary>
    public interface IMessageHandleCommand
    {
    }
}
