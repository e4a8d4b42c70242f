namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// 服务器回包: Type 为请求的类型 (action), Payload 为回包原始字节
    /// </summary>
    public class Message
    {
        public string Type { get; set; }

        public byte[] Payload { get; set; }
    }
}
