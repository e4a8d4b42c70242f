/// <summary>
/// 输入框（和通用弹框相同）
/// </summary>
public class MessageTextBoxUIView : MessageBoxUIView
{
}
