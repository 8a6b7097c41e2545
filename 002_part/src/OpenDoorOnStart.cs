using UnityEngine;

/// <summary>
/// Unlocks the door at load when its PlayerPrefs key holds 1, saved when the key was used.
/// </summary>
public class OpenDoorOnStart : MonoBehaviour
{
    public string doorPlayerPrKey;

    void Start()
    {
        if (PlayerPrefs.GetInt(doorPlayerPrKey) == 1)
        {
            GetComponent<DoorObject>().isLocked = false;
        }
    }
}
