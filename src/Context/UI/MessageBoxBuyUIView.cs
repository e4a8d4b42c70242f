/// <summary>
/// 购买弹框（和通用弹框相同）
/// </summary>
public class MessageBoxBuyUIView : MessageBoxUIView
{
}
