/// <summary>
/// 两个按钮弹出框（和通用弹框相同）
/// </summary>
public class MessageBox3UIView : MessageBoxUIView
{
}
