using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows short texts on the hint panel.
/// </summary>
public class HintPanelController : MonoBehaviour
{
    public static HintPanelController Instance;
    public GameObject hintPanel;
    public Text hintText;

    void Awake()
    {
        Instance = this;
    }

    public void ShowHint(string text)
    {
        hintText.text = text;
        hintPanel.SetActive(true);
    }
}
