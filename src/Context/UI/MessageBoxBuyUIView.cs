/// <summary>
/// Buy box (same as the common one).
/// </summary>
public class MessageBoxBuyUIView : MessageBoxUIView
{
}
