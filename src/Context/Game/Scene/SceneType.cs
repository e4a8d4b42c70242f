namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// Scene type (the Scene table's SceneTypeName column holds the name); TypeUtils.GetEnumInvalid gives -1 as invalid.
    /// </summary>
    public enum SceneType
    {
        Login,
        Hall,
        Combat,
    }
}
