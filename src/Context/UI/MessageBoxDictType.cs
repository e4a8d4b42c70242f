namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 弹框类型，和 UIDefine.Name 里的弹框界面同名
    /// </summary>
    public enum MessageBoxDictType
    {
        MessageBox3,
    }
}
