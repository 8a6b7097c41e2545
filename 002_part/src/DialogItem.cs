using UnityEngine;

/// <summary>
/// Something that can be read: textKey is the language key of its text.
/// </summary>
public class DialogItem : MonoBehaviour
{
    public string textKey;
}
