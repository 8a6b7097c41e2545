using System;
using UnityEngine;

/// <summary>
/// Hands each message to every handler attached to it.
/// </summary>
public class MessageReceiver : MonoBehaviour
{
    public static MessageReceiver Instance;
    private event Action<string> onMessage;

    void Awake()
    {
        Instance = this;
    }

    public void AttachToMessage(Action<string> handler)
    {
        onMessage += handler;
    }

    public void Message(string text)
    {
        if (onMessage != null)
        {
            onMessage(text);
        }
    }
}
