/// <summary>
/// 弹出框（和通用弹框相同）
/// </summary>
public class MessageBox2UIView : MessageBoxUIView
{
}
