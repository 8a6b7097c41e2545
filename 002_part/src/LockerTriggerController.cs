using UnityEngine;

/// <summary>
/// Empty component; it keeps no state and reacts to nothing.
/// </summary>
public class LockerTriggerController : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
