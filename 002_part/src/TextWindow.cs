/// <summary>
/// Shows the language text of a DialogItem's key through BaseWindow.Show.
/// </summary>
public class TextWindow : BaseWindow
{
    public void OpenWindow(DialogItem item)
    {
        Show(item.textKey);
    }
}
