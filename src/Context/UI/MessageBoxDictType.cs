namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Message box types, named as their screens in UIDefine.Name.
    /// </summary>
    public enum MessageBoxDictType
    {
        MessageBox3,
    }
}
