// Stand-in for UnityEngine.Networking.UploadHandlerRaw (the engine is not here).
namespace UnityEngine.Networking
{
    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            this.body = data;
        }
    }
}
