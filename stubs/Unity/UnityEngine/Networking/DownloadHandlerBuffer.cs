// Stand-in for UnityEngine.Networking.DownloadHandlerBuffer (the engine is not here).
namespace UnityEngine.Networking
{
    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }
}
