// Stand-in for UnityEngine.Networking.UploadHandler (the engine is not here): the request body.
using System;

namespace UnityEngine.Networking
{
    public class UploadHandler : IDisposable
    {
        internal byte[] body;

        public byte[] data
        {
            get { return this.body; }
        }

        public string contentType { get; set; }

        public void Dispose()
        {
        }
    }
}
