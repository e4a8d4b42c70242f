using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// In-process unique GUIDs: the high 16 bits are the ObjectType, the low 48 bits a counter from 1, so never 0.
    /// </summary>
    public class GuidGenerator
    {
        private ulong _serial;

        public ulong GenerateGUID(ObjectType type)
        {
            this._serial++;
            return ((ulong)type << 48) | (this._serial & 0xFFFFFFFFFFFFUL);
        }
    }
}
