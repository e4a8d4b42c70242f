// Stand-in for UnityEngine.Networking.DownloadHandlerBuffer (the engine is not here).
namespace UnityEngine.Networking
{
    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www)
        {
            return www.downloadHandler == null ? null : www.downloadHandler.text;
        }
    }
}
