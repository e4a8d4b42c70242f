// Stand-in for UnityEngine.Networking.DownloadHandler (the engine is not here): holds the received bytes.
using System;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        private byte[] received;

        public string text
        {
            get
            {
                if (this.received == null)
                {
                    return null;
                }
                int skip = this.received.Length >= 3 && this.received[0] == 0xEF && this.received[1] == 0xBB && this.received[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(this.received, skip, this.received.Length - skip);
            }
        }

        internal void Receive(byte[] body)
        {
            this.received = body ?? new byte[0];
            this.ReceiveComplete(this.received);
        }

        // what a handler makes of the body (textures decode it)
        protected virtual void ReceiveComplete(byte[] body)
        {
        }

        public void Dispose()
        {
        }
    }
}
