// Stand-in for UnityEngine.TextAsset (the engine is not here): the bytes of a file under Resources.RootPath.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] data;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            this.data = Encoding.UTF8.GetBytes(text ?? "");
        }

        internal TextAsset(string name, byte[] data)
        {
            this.name = name;
            this.data = data;
        }

        public string text
        {
            get
            {
                // a UTF-8 BOM is not part of the text
                int skip = this.data.Length >= 3 && this.data[0] == 0xEF && this.data[1] == 0xBB && this.data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(this.data, skip, this.data.Length - skip);
            }
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}
