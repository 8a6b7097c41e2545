/// <summary>
/// Shows the language text for a key, given directly or through a DialogItem.
/// </summary>
public class DialogWindow : BaseWindow
{
    public void OpenWindow(DialogItem item)
    {
        Show(item.textKey);
    }

    public void OpenWindow(string itemName)
    {
        Show(itemName);
    }
}
