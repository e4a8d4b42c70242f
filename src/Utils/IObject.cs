namespace com.bribevex.Utils
{
    /// <summary>
    /// Object managed by ObjectManager: stored and looked up by Guid, ticked every frame.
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
