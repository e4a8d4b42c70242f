/*
 * Builds the box text on each show from the parameter in ShowParams[0]. A missing or wrongly typed
 * parameter becomes an empty one, Content is formatted with ContentParams when given, and a
 * non-empty Title goes on its own line above. Example: Title "Tip", Content "Lose {0}?",
 * ContentParams {3} gives "Tip\nLose 3?".
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

/// <summary>
/// Common message box: a text, Confirm and Cancel. Its parameter is the OpenMessageBoxCommand.CommandParam in ShowParams[0].
/// </summary>
public class MessageBoxUIView : UIView
{
    [AutoUIInject("Text")]
    public Text Text;
    [AutoUIInject("Confirm")]
    public EventTriggerListener Confirm;
    [AutoUIInject("Cancel")]
    public EventTriggerListener Cancel;

    public OpenMessageBoxCommand.CommandParam Param { get; private set; }

    protected override void InitAfterShow()
    {
        base.InitAfterShow();
        // Reset first so a box reopened without a parameter does not keep the previous one.
        Param = null;
        if (ShowParams != null && ShowParams.Length > 0)
        {
            Param = ShowParams[0] as OpenMessageBoxCommand.CommandParam;
        }
        if (Param == null)
        {
            Param = new OpenMessageBoxCommand.CommandParam();
        }
        string content = Param.Content ?? string.Empty;
        if (Param.ContentParams != null)
        {
            content = string.Format(content, Param.ContentParams);
        }
        if (!string.IsNullOrEmpty(Param.Title))
        {
            content = Param.Title + "\n" + content;
        }
        Text.text = content;
    }
}
