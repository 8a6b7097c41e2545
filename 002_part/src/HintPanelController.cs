using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows short texts on the hint panel; Close hides it and tells the caller that waits on it.
/// </summary>
public class HintPanelController : MonoBehaviour
{
    public static HintPanelController Instance;
    public GameObject hintPanel;
    public Text hintText;
    private Action closed;

    void Awake()
    {
        Instance = this;
    }

    public void ShowHint(string text, Action closed = null)
    {
        this.closed = closed;
        hintText.text = text;
        hintPanel.SetActive(true);
    }

    public void Close()
    {
        hintPanel.SetActive(false);
        if (closed != null)
        {
            Action wasClosed = closed;
            closed = null;
            wasClosed();
        }
    }
}
