using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 进程内唯一的 GUID：高 16 位是 ObjectType，低 48 位是递增序号，从 1 开始，所以不会是 0。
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
