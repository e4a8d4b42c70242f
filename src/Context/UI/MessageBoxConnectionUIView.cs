/// <summary>
/// Connection box (same as the common one).
/// </summary>
public class MessageBoxConnectionUIView : MessageBoxUIView
{
}
