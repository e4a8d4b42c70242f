namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// Scene id, the value being the Scene table's TemplateId; TypeUtils.GetEnumInvalid gives -1 as invalid.
    /// </summary>
    public enum SceneId
    {
        Hall = 1,   //The main screen reads row 1's background music
    }
}
