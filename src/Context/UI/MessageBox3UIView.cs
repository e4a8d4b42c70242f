/// <summary>
/// Two-button message box (same as the common one).
/// </summary>
public class MessageBox3UIView : MessageBoxUIView
{
}
