/// <summary>
/// Input box (same as the common one).
/// </summary>
public class MessageTextBoxUIView : MessageBoxUIView
{
}
