using UnityEngine;

/// <summary>
/// Turns this object to face the target every frame.
/// </summary>
public class LookAtCamera : MonoBehaviour {

    public Transform target;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Runs each frame so the facing follows a moving target.
        transform.LookAt(target);
	}
}
