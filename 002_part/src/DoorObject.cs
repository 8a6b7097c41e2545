/*
 * Holds whether a door is locked; OpenDoorOnStart clears the flag at load.
 */
using UnityEngine;

public class DoorObject : MonoBehaviour
{
    public bool isLocked = true;
}
