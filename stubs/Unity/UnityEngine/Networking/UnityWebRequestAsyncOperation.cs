// Stand-in for UnityEngine.Networking.UnityWebRequestAsyncOperation (the engine is not here): yield on it until the request is done.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation()
        {
        }
    }
}
