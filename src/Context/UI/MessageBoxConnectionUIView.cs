/// <summary>
/// 连接弹框（和通用弹框相同）
/// </summary>
public class MessageBoxConnectionUIView : MessageBoxUIView
{
}
