/// <summary>
/// Message box (same as the common one).
/// </summary>
public class MessageBox2UIView : MessageBoxUIView
{
}
