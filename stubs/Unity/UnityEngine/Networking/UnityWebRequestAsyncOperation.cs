// Stand-in for UnityEngine.Networking.UnityWebRequestAsyncOperation (the engine is not here): yield on it until the request is done.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            this.webRequest = request;
        }

        public UnityWebRequest webRequest { get; private set; }
    }
}
