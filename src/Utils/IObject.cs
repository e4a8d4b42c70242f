namespace com.bribevex.Utils
{
    /// <summary>
    /// ObjectManager 管理的对象：按 Guid 存取，每帧 Tick。
    /// </summary>
    public interface IObject
    {
        ulong Guid { get; }

        bool IsNeedDestroy { get; set; }

        void Tick(float deltaTimeInSecond);

        void FixedTick(float deltaTimeInSecond);

        void Destroy();
    }
}
