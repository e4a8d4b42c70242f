namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// Server reply: Type is the request's type (action), Payload the raw reply bytes.
    /// </summary>
    public class Message
    {
        public string Type { get; set; }

        public byte[] Payload { get; set; }
    }
}
