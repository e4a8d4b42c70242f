// Stand-in for UnityEngine.ResourceRequest (the engine is not here): Resources.LoadAsync's operation, done at once.
namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest(Object asset)
        {
            this.asset = asset;
            this.Complete();
        }

        public Object asset { get; private set; }
    }
}
