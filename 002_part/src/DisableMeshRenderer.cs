using UnityEngine;

/// <summary>
/// Hides this object's mesh at startup while leaving it in the scene.
/// </summary>
public class DisableMeshRenderer : MonoBehaviour {
	// Use this for initialization
	void Start () {
        GetComponent<MeshRenderer>().enabled = false;
	}
}
