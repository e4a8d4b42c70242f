namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// 场景类型 (Scene 表的 SceneTypeName 列写名字); 无效值由 TypeUtils.GetEnumInvalid 给出 -1
    /// </summary>
    public enum SceneType
    {
        Login,
        Hall,
        Combat,
    }
}
