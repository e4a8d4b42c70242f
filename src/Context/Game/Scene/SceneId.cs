namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// 场景 id, 值即 Scene 表的 TemplateId; 无效值由 TypeUtils.GetEnumInvalid 给出 -1
    /// </summary>
    public enum SceneId
    {
        Hall = 1,   //主界面读第 1 行的背景音乐
    }
}
