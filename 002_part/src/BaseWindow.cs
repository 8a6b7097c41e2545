using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A window opened by WindowsManager that shows a text from the language file.
/// </summary>
public class BaseWindow : MonoBehaviour
{
    public Text text;

    protected void Show(string key)
    {
        text.text = LanguageManager.Instance.GetTextValue(key);
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
