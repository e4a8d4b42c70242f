// Stand-in for UnityEngine.Networking.DownloadHandlerTexture (the engine is not here): decodes a PNG body, else a blank 2x2 texture.
namespace UnityEngine.Networking
{
    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        private Texture2D content;

        public DownloadHandlerTexture()
        {
        }

        /// <summary>
        /// The readable argument is ignored here, while in Unity it decides whether the texture's
        /// pixels stay readable from scripts.
        /// </summary>
        public DownloadHandlerTexture(bool readable)
        {
        }

        public Texture2D texture
        {
            get
            {
                if (this.content == null)
                {
                    this.content = new Texture2D(2, 2);
                }
                return this.content;
            }
        }

        protected override void ReceiveComplete(byte[] body)
        {
            Texture2D t = new Texture2D(2, 2);
            t.LoadImage(body);
            this.content = t;
        }

        public static Texture2D GetContent(UnityWebRequest www)
        {
            DownloadHandlerTexture handler = www.downloadHandler as DownloadHandlerTexture;
            return handler == null ? null : handler.texture;
        }
    }
}
