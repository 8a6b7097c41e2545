using UnityEngine;

/// <summary>
/// Links scene objects that other scripts reach by Instance.
/// </summary>
public class GameSceneLinkContainer : MonoBehaviour
{
    public static GameSceneLinkContainer Instance;
    public GameObject keyDoor;

    void Awake()
    {
        Instance = this;
    }
}
